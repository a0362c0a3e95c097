/*
 * Event handlers for the booking form's payment-note panel, its chart reset and lock buttons, and
 * the journey-date box, which also accepts a chart number. Pressing Enter in that box with a
 * number finds that chart in the second table of dtCityTaxRateSeats and copies its route, tax-rate
 * and time-table ids into form fields. It then selects the route, time count and stops, and
 * reloads the schedule, arrangement, colors and ticket entries in that order. The payment-note
 * panel is shown or hidden by the OS_IsUsePaymentNote setting. AddValidateJMAgentID narrows a seat
 * table by the agent ids found in matching block-seat rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {        
        /// <summary>
        /// The tooltip text is set each time the pointer enters the button, not once at load.
        /// </summary>
        private void btnHalfBalhed_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            btn_ToolTip.ToolTipTitle = "TIPS";
            btn_ToolTip.SetToolTip(btnHalfBalhed, "Half Blank Seat");
        }

        private void btnCashNClearTicket_Click(object sender, EventArgs e)
        {                         
            // MProcessLoadingChart is a form field, so it is still Reset when
            // LoadChart_And_LastSeatEntry runs and after this handler returns.
            MProcessLoadingChart = AppShared.LoadChart.Reset;
            LoadChart_And_LastSeatEntry();
        }           

        private void btnClearTicket_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            btn_ToolTip.ToolTipTitle = "TIPS";
            btn_ToolTip.SetToolTip(btnClearTicket, "Click here to Cancel yours All Ticket's Entry from chart, This is not recoverable operation");
        }

        private void pnPaymentNoteLoading_VisibleChanged(object sender, EventArgs e)
        {
            // Whenever the panel's visibility changes, it is set back to match
            // OS_IsUsePaymentNote, with NO_NV passed as the second argument. Setting Visible to
            // the value it already has does not raise this event again.
            pnPaymentNoteLoading.Visible = (int)AppShared.modEnum.YesNo.YES_ANS == (int)AppShared.SafeObject_To_Enum(ITSManageSetting.OS_IsUsePaymentNote, AppShared.modEnum.YesNo.NO_NV);
            pnPaymentNoteLoading.BringToFront();
        }

        private void btnDnPayNotesave_Click(object sender, EventArgs e)
        {
            // Values are trimmed, so a field that holds only spaces counts as empty in the checks
            // below.
            string MOS_SenderName_Label     = txtSenderName.Text.Trim();
            string MOS_SenderMobile_Label   = txtSenderContact.Text.Trim();
            string MOS_PaymentNotes_Label   = txtPaymentNotes.Text.Trim();

            // The fields are checked in the order name, mobile, notes. The first empty one shows a
            // message, takes focus and stops the save, so only one message appears per click.
            if (string.IsNullOrEmpty(MOS_SenderName_Label))
            {
                ZalviRen.Show(AppShared.LangMatching.ConvertCaption("Please enter a Sender Name."),
                    AppShared.LangMatching.ConvertCaption("Information"), ZalviRen.MessageIcon.Information);
                txtSenderName.Focus();
                return;
            }

            if (string.IsNullOrEmpty(MOS_SenderMobile_Label))
            {
                ZalviRen.Show(AppShared.LangMatching.ConvertCaption("Please enter a Sender Mobile."),
                    AppShared.LangMatching.ConvertCaption("Information"), ZalviRen.MessageIcon.Information);
                txtSenderContact.Focus();
                return;
            }

            if (string.IsNullOrEmpty(MOS_PaymentNotes_Label))
            {
                ZalviRen.Show(AppShared.LangMatching.ConvertCaption("Please enter a Payment Notes."),
                    AppShared.LangMatching.ConvertCaption("Information"), ZalviRen.MessageIcon.Information);
                txtPaymentNotes.Focus();
                return;
            }

            // Company, branch and user come from AppShared session values, not from the panel.
            bool MSaveStatus = ITSDatabase.AddPaymentNote(
                AppShared.Company_Id_Session,
                AppShared.Branch_Id,
                AppShared.Branch_User_Id,
                MOS_SenderName_Label,
                MOS_SenderMobile_Label,
                MOS_PaymentNotes_Label
                );

            // The inputs are cleared whatever AddPaymentNote returns.
            txtSenderName.Text = "";
            txtSenderContact.Text = "";
            txtPaymentNotes.Text = "";

            this.Cursor = Cursors.Arrow;
            // Unlike the other handlers, this call passes YES_ANS as the second argument to
            // SafeObject_To_Enum.
            pnPaymentNoteLoading.Visible = (int)AppShared.modEnum.YesNo.YES_ANS == (int)AppShared.SafeObject_To_Enum(ITSManageSetting.OS_IsUsePaymentNote, AppShared.modEnum.YesNo.YES_ANS);
        }

        private void btnDnPayNoteCancel_Click(object sender, EventArgs e)
        {
            // Cancel sets visibility from the setting and clears the inputs without saving
            // anything.
            pnPaymentNoteLoading.Visible = (int)AppShared.modEnum.YesNo.YES_ANS == (int)AppShared.SafeObject_To_Enum(ITSManageSetting.OS_IsUsePaymentNote, AppShared.modEnum.YesNo.NO_NV);
            txtSenderName.Text = "";
            txtSenderContact.Text = "";
            txtPaymentNotes.Text = "";
        }                

        private void txtJourneyDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only letters, digits, the period (code 46) and '-' get through. Setting Handled to
            // true drops every other typed character.
            e.Handled = !(char.IsLetter(e.KeyChar) || char.IsNumber(e.KeyChar) || e.KeyChar == (char)46 || e.KeyChar == "-".ToCharArray()[0]);
        }

        private void btnLockChart_Click(object sender, EventArgs e)
        {
            // Clicking the button locks the chart. txtJourneyDate_Leave unlocks it again when the
            // box loses focus.
            ChartLockSelect(sender as Control, TranLang.gs_Lock);
            txtJourneyDate.Text = "";
            txtJourneyDate.SelectionStart = 0;
            txtJourneyDate.SelectionLength = txtScheduleTimeCount.Text.Length;
            txtJourneyDate.Focus();
        }

        private void txtJourneyDate_Leave(object sender, EventArgs e)
        {
            // When the box is left empty and its Tag holds the searching caption, that caption
            // comes back as silver placeholder text. The unlock call below runs in every case.
            if ((sender as TextBox).Text == "")
            {
                if (AppShared.SafeString((sender as TextBox).Tag).Equals(TranLang.gs_searching))
                {
                    (sender as TextBox).Text = TranLang.gs_searching;
                    (sender as TextBox).ForeColor = Color.Silver;
                }
            }

            ChartLockSelect(sender as Control, TranLang.gs_UnLock);
        }

        private void txtJourneyDate_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == (int)Keys.Enter)
            {
                // The picker's date is stored in tpMain before any lookup, so RunWorkerBUSSCHEDULE
                // later gets the date that was current when Enter was pressed.
                tpMain.JM_JourneyStartDate = DtpDateTime.Value;
                fromPlaceFocus = true;

                if (txtJourneyDate.Text.Trim() != "")
                {
                    Int32 lStartFrom = 0;
                    // The text must be a non-zero Int32. For example, "12" goes on, while "0",
                    // "abc" or "" show the start-number message and select the text again.
                    bool MIsId = Int32.TryParse(txtJourneyDate.Text.Trim().ToString(), out lStartFrom);
                    if (!MIsId || lStartFrom == 0)
                    {
                        ZalviRen.Show(TranLang.m_PleaseEnterStartNumber,
                            TranLang.information, ZalviRen.MessageIcon.Information);
                        txtJourneyDate.SelectionStart = 0;
                        txtJourneyDate.SelectionLength = txtJourneyDate.Text.Length;
                        txtJourneyDate.Focus();
                        return;
                    }

                    // Tables[1] is read, so the set must hold at least two tables.
                    if (dtCityTaxRateSeats.Tables.Count > 1)
                    {
                        // The copy keeps the RowFilter off the shared table's default view. An
                        // empty table skips the filter and still reaches the else branch below
                        // with zero rows. Example: for 12 the filter is "CHARTNUMBER = 12".
                        DataTable MTableChartByPhoneNr = dtCityTaxRateSeats.Tables[1].Copy();

                        if (MTableChartByPhoneNr.Rows.Count > 0)
                            MTableChartByPhoneNr.DefaultView.RowFilter = string.Concat("CHARTNUMBER = ", lStartFrom);

                        MTableChartByPhoneNr = MTableChartByPhoneNr.DefaultView.ToTable();

                        if (MTableChartByPhoneNr.Rows.Count > 0)
                        {
                            // fromPlaceFocus is true only while cmbFromCity takes focus, so
                            // anything that reads the flag during that focus change sees true.
                            fromPlaceFocus = true;

                            cmbFromCity.Focus();
                            fromPlaceFocus = false;

                            // Only the first matching chart row is used, even if more than one row
                            // has the same CHARTNUMBER.
                            LastFromId = AppShared.ConvertToInt32(MTableChartByPhoneNr.Rows[0]["JM_ROUTE_FROM_ID"]);
                            LastToId = AppShared.ConvertToInt32(MTableChartByPhoneNr.Rows[0]["JM_ROUTE_TO_ID"]);
                            cityTaxId = AppShared.ConvertToInt32(MTableChartByPhoneNr.Rows[0]["JM_DEBITTOTAXRATEMASTERID"]);
                            depatTimeId = AppShared.ConvertToInt32(MTableChartByPhoneNr.Rows[0]["JM_DEBITTOTIMETABLEMASTERID"]);
                            // Lets queued window messages, such as the focus change above, run
                            // before the XML data is built.
                            Application.DoEvents();

                            GenerateDataFromXML();

                            DataTable dtRoute = GetRouteData(LastFromId, LastToId);

                            cmbToCity.SelectedValue = LastToId;

                            // Picks the time count for the chosen from/to pair. When no row
                            // matches, or dtRouteTimeCount is empty, the combo gets 0 and the box
                            // shows "0".
                            MTableChartByPhoneNr = dtRouteTimeCount.Copy();
                            if (MTableChartByPhoneNr.Rows.Count > 0)
                            {
                                DataView dvMTableChartByPhoneNr = MTableChartByPhoneNr.DefaultView;
                                dvMTableChartByPhoneNr.RowFilter = string.Concat("JM_ROUTE_FROM_ID = ",
                                                                                    LastFromId,
                                                                                    " AND JM_ROUTE_TO_ID = ",
                                                                                    LastToId);
                            }

                            MTableChartByPhoneNr = MTableChartByPhoneNr.DefaultView.ToTable();
                            if (MTableChartByPhoneNr.Rows.Count > 0)
                            {
                                cmb_RouteTimeCount.SelectedValue = AppShared.ConvertToInt32(MTableChartByPhoneNr.Rows[0]["JM_DEBITTOTIMETABLEMASTERID"]);
                                txtScheduleTimeCount.Text = AppShared.SafeString(MTableChartByPhoneNr.Rows[0]["ScheduleTimeCount"]);
                            }
                            else
                            {
                                cmb_RouteTimeCount.SelectedValue = 0;
                                txtScheduleTimeCount.Text = "0";
                            }

                            // The id is read back from the combo, so the time-master filter uses
                            // whatever the combo actually holds after the assignment above.
                            int MSelDepatTimeId = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);


                            MTableChartByPhoneNr = dtRouteTimeMaster.Copy();
                            if (MTableChartByPhoneNr.Rows.Count > 0)
                            {
                                MTableChartByPhoneNr.DefaultView.RowFilter = string.Concat("JMT_DEBITTOTAXRATEMASTERID = ", MSelDepatTimeId);
                            }

                            MTableChartByPhoneNr = MTableChartByPhoneNr.DefaultView.ToTable();
                            // Stops, address info and the cashier trip note all come from the
                            // first time-master row. With no match, all three calls are skipped.
                            if (MTableChartByPhoneNr.Rows.Count > 0)
                            {
                                Application.DoEvents();
                                GET_ROUTEWISE_STOP_DETAIL(MTableChartByPhoneNr.Rows[0]);
                                LOAD_ROUTE_ADDRESS_INFO(MTableChartByPhoneNr.Rows[0]);

                                LoadTripNoteForCashier(MTableChartByPhoneNr.Rows[0]);
                            }

                            // The schedule, arrangement and color steps run in this order, with
                            // the arrangement keyed on tpMain.MainArragementID.
                            RunWorkerBUSSCHEDULE(tpMain);
                            DataTable dtBusArrangeDetail = BusArrangement(LastFromId,
                                                            LastToId,
                                                            tpMain.MainArragementID,
                                                            AppShared.ChartType.CASH_CHART);

                            ApplyColorCodeWithArrangement();

                            // Afterwards focus moves to the date combo and the chart-number box is
                            // emptied, ready for the next entry.
                            txtFocusOut.Text = "..";
                            fromPlaceFocus = false;

                            cmbJourneyDate.Focus();
                            txtJourneyDate.Text = "";
                            LoadTicketEntry();
                        }
                        else
                        {
                            ZalviRen.Show(TranLang.m_SorryUnableToFindChart,
                                TranLang.information, ZalviRen.MessageIcon.Information);
                            txtJourneyDate.SelectionStart = 0;
                            txtJourneyDate.SelectionLength = txtJourneyDate.Text.Length;
                            txtJourneyDate.Focus();
                            return;
                        }
                    }                                        
                }
                else
                {
                    // Enter on an empty box only moves to the from-city combo. The flag is set
                    // after the focus call, so it is true once focus has moved.
                    cmbFromCity.Focus();
                    fromPlaceFocus = true;
                }
            }
            else if ((int)e.KeyCode == (int)Keys.Down)
            {
                // Down steps LockIndex through 0, 1, 2. The press that takes it from 2 to 3 resets
                // it to 0 and moves focus to txtScheduleTimeCount, so focus moves on every third
                // press starting from 0.
                LockIndex++;
                if (LockIndex > 2)
                {
                    LockIndex = 0;
                    txtScheduleTimeCount.SelectionStart = 0;
                    txtScheduleTimeCount.SelectionLength = txtChartBookingType.Text.Length;
                    txtScheduleTimeCount.Focus();
                }
            }
        }

        /// <summary>
        /// Returns MTableData unchanged when no block-seat row matches, when MTableData is empty,
        /// or when OS_IsShowSubRoueStopBooking is on. Otherwise it returns a new table holding only
        /// the rows that pass the filter built below.
        /// </summary>
        private DataTable AddValidateJMAgentID(DataTable MTableData, DataTable MBlockSeats, int inCityTaxID, int inDepatTimeId, int inFromID, int inToID)
        {
            // The date is the picker's date moved back inDepatTimeId days. For example, picker
            // 10th and inDepatTimeId 1 give the 9th in AppShared.dateFormat.
            string MSelectedDate = DtpDateTime.Value.AddDays(-inDepatTimeId).ToString(AppShared.dateFormat);

            // dt refers to MBlockSeats itself, so the RowFilter below stays on the caller's
            // table's default view after this method returns.
            DataTable dt = MBlockSeats;
            if (dt.Rows.Count > 0)
            {
                DataView dvdt = dt.DefaultView;
                dvdt.RowFilter = string.Concat("(JP_P_TICKET_DATE = '", MSelectedDate,
                                                            "' AND JP_P_DATEWISE_MASTER_ID = ", inFromID,
                                                            " AND JM_ARRANGEMENT_ID = ", inToID,
                                                            ")");
                dt = dvdt.ToTable();
            }

            string MAffectedJMsql = "";
            string MAffectedSeats = "";

            if (dt.Rows.Count > 0)
            {
                // Joins the non-empty JM_AGENT_IDS values with commas, for example "3,7" and "9"
                // give "3,7,9". The empty seed gives "" when no values remain. Rows whose value is
                // DBNull come back as null from Field<string>, and they are skipped as well.
                MAffectedJMsql = dt.AsEnumerable()
                              .Select(r => r.Field<string>("JM_AGENT_IDS"))
                              .Where(MAgentIds => !string.IsNullOrEmpty(MAgentIds))
                              .Aggregate("", (MAffectedJMsql1, MAffectedJMsql2) => MAffectedJMsql1 == "" ? MAffectedJMsql2 : MAffectedJMsql1 + "," + MAffectedJMsql2);
            }

            // With ids "3,7" and inCityTaxID 5 the filter is "(JM_AGENT_ID NOT IN (3,7) AND
            // JM_ARRANGEMENT_ID = 5 OR JM_ARRANGEMENT_ID <> 5)". AND binds tighter than OR, so
            // every row of another arrangement is kept. With no ids, every row of arrangement 5 is
            // dropped.
            if (dt.Rows.Count > 0)
            {
                if (MAffectedJMsql != "")
                {
                    MAffectedSeats = string.Concat("(JM_AGENT_ID NOT IN (",
                                                MAffectedJMsql,
                                                ") AND JM_ARRANGEMENT_ID = ",
                                                inCityTaxID,
                                                " OR JM_ARRANGEMENT_ID <> ",
                                                inCityTaxID,
                                                ")");
                }
                else
                {
                    MAffectedSeats = string.Concat("(JM_ARRANGEMENT_ID <> ",
                                                inCityTaxID,
                                                ")");
                }
            }

            if (!string.IsNullOrEmpty(MAffectedSeats))
            {
                if (MTableData.Rows.Count > 0 && !ITSCompanySetting.OS_IsShowSubRoueStopBooking)
                {
                    // The filter is also left on MTableData's default view. ToTable then gives the
                    // new table that is returned.
                    MTableData.DefaultView.RowFilter = MAffectedSeats;
                    MTableData = MTableData.DefaultView.ToTable();
                }
            }
            return MTableData;
        }
    }
}
