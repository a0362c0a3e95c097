/*
 * Saves seat-wise fares for the form's route. SaveSeatWiseFare turns the chosen date mode into a
 * comma-separated date list, then walks the ticked rows of dgSeatingPlan and writes each eligible
 * row through ITSDatabase.InsertSeatwiseRate. One PROP_SeatWiseFare object is shared by all rows,
 * so any field not set for a row keeps the previous row's value. The grid's check and active
 * cells, which the bulk handlers below set, decide which rows are written and by which branch. A
 * successful pass hides btnmainsave, and chkmainenable_CheckedChanged reads that to enable panel5.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlClient;
using System.Data;

namespace TelsaRio
{
    public partial class FrmSeatWiseFare : Form
    {

        #region

        /// <summary>
        /// Builds the date list, then saves each ticked grid row. Per-row outcomes collect in
        /// msgexist, msgnotexist and Status, which together pick the closing dialog. Every
        /// successful insert sets Status back to true, so it reflects the latest outcome rather
        /// than all rows. Any exception is caught and only logged.
        /// </summary>
        void SaveSeatWiseFare()
        {
            try
            {
                DateTime _FromDate = dtpFromDate.Value;
                string FromDate, ToDate;
                // Formatting as dd-MMM-yyyy drops the picker's time part, so the loops below
                // compare whole days. FromDate is carried as a string and parsed again on each
                // pass.
                FromDate = _FromDate.ToString("dd-MMM-yyyy");

                DateTime _ToDate = dtpToDate.Value;
                ToDate = _ToDate.ToString("dd-MMM-yyyy");

                // Comma-separated dates sent as IN_DateString. It stays empty if none of the three
                // radio buttons is checked or no day matches.
                string TF_Days = "";
                #region DateWise
                if (rbDateWise.Checked)
                {
                    // The range is inclusive: a From equal to To gives one date, and a From after
                    // To gives none.
                    while (Convert.ToDateTime(FromDate) <= Convert.ToDateTime(ToDate))
                    {
                        TF_Days = TF_Days + FromDate + ",";
                        FromDate = Convert.ToDateTime(FromDate).AddDays(1).ToString("dd-MMM-yyyy");
                    }
                }
                #endregion
                #region DayWise
                else if (rbDayWise.Checked)
                {
                    while (Convert.ToDateTime(FromDate) <= Convert.ToDateTime(ToDate))
                    {
                        DateTime mydate = Convert.ToDateTime(FromDate);
                        // DayOfWeek runs from Sunday = 0 to Saturday = 6, so each checkbox's Tag
                        // must hold the matching number; a Tag of 1 selects Mondays.
                        // Convert.ToInt32 on a null Tag gives 0, the Sunday value.
                        int _day = Convert.ToInt32(mydate.DayOfWeek);

                        // At most one branch adds the date, so a day is listed once even if two
                        // checkboxes share a Tag.
                        if ((Convert.ToInt32(chkMon.Tag) == _day) && chkMon.Checked == true)
                        {
                            TF_Days = TF_Days + FromDate + ",";
                        }
                        else if ((Convert.ToInt32(chkTus.Tag) == _day) && chkTus.Checked == true)
                        {
                            TF_Days = TF_Days + FromDate + ",";
                        }
                        else if ((Convert.ToInt32(chkWed.Tag) == _day) && (chkWed.Checked == true))
                        {
                            TF_Days = TF_Days + FromDate + ",";
                        }
                        else if ((Convert.ToInt32(chkThurs.Tag) == _day) && chkThurs.Checked == true)
                        {
                            TF_Days = TF_Days + FromDate + ",";
                        }
                        else if ((Convert.ToInt32(chkFri.Tag)) == _day && chkFri.Checked == true)
                        {
                            TF_Days = TF_Days + FromDate + ",";
                        }
                        else if ((Convert.ToInt32(chkSat.Tag)) == _day && chkSat.Checked == true)
                        {
                            TF_Days = TF_Days + FromDate + ",";
                        }
                        else if ((Convert.ToInt32(chkSue.Tag)) == _day && chkSue.Checked == true)
                        {
                            TF_Days = TF_Days + FromDate + ",";
                        }
                        // The date advances on every pass, matched or not; otherwise the loop
                        // would not end.
                        FromDate = Convert.ToDateTime(FromDate).AddDays(1).ToString("dd-MMM-yyyy");
                    }
                }
                #endregion

                #region Custom Month
                else if (rbCustomMonth.Checked)
                {
                    // Every item in lbMonthDate is used, whether it is selected or not.
                    foreach (var item in lbMonthDate.Items)
                    {
                        // Each item's text must split on '-' into year, month and day numbers, in
                        // that order. Fewer parts or an invalid combination throws, which ends the
                        // save in the catch block.
                        string[] month = item.ToString().Split('-');
                        TF_Days = TF_Days + new DateTime(AppShared.ConvertToInt32(month[0]), AppShared.ConvertToInt32(month[1]), AppShared.ConvertToInt32(month[2]), 0, 0, 0).ToString("dd-MMM-yyyy") + ",";
                    }
                }
                #endregion

                // Drops the single trailing comma that the loops leave.
                if (TF_Days.EndsWith(","))
                {
                    TF_Days = TF_Days.Remove(TF_Days.Length - 1);
                }

                // One property object serves every row: the route fields set here stay, and each
                // row overwrites the seat fields below.
                PROP_SeatWiseFare Objproperties = new PROP_SeatWiseFare();
                Objproperties.RM_RouteID = SrRoutDtl.RM_RouteID;
                Objproperties.RT_RouteTimeID = SrRoutDtl.RT_RouteTimeID;
                Objproperties.AM_ArragnementID = SrRoutDtl.MainArragementID;
                Objproperties.IN_DateString = TF_Days;
                Objproperties.CM_CompanyID = SrRoutDtl.CM_CompanyID;
                Objproperties.CM_CompanyID_BookBy = SrRoutDtl.CM_CompanyID_BookBy;
                bool Status = true;
                string msgexist = "";
                string msgnotexist = "";
                for (int j = 0; j < dgSeatingPlan.Rows.Count; j++)
                {
                    // A row counts as ticked when its check cell reads "True" (a boolean cell) or
                    // converts to 1 (the value chkSelectedWise writes).
                    if (AppShared.SafeString(dgSeatingPlan.Rows[j].Cells[Cellchk.Index].Value) == "True" || AppShared.ConvertToInt32(dgSeatingPlan.Rows[j].Cells[Cellchk.Index].Value) == 1)
                    {
                        string FromCity = AppShared.SafeString(dgSeatingPlan.Rows[j].Cells[Cellfrm.Index].Value);
                        string ToCity = AppShared.SafeString(dgSeatingPlan.Rows[j].Cells[Cellto.Index].Value);

                        Objproperties.RTM_FromCityID = AppShared.ConvertToInt32(dgSeatingPlan.Rows[j].Cells[CellFromCity.Index].Value);
                        Objproperties.RTM_ToCityID = AppShared.ConvertToInt32(dgSeatingPlan.Rows[j].Cells[CellToCity.Index].Value);
                        Objproperties.SF_IsActive = AppShared.ConvertToInt32(dgSeatingPlan.Rows[j].Cells[CellActive.Index].Value);
                        Objproperties.SF_SeatNo = AppShared.SafeString(dgSeatingPlan.Rows[j].Cells[Cellseat.Index].Value);
                        // The rate is taken as a whole number through ConvertToInt32.
                        Objproperties.SF_SeatRate = AppShared.ConvertToInt32(dgSeatingPlan.Rows[j].Cells[CellSeatRate.Index].Value);

                        // Column 0 of a copy of dtDays supplies the strings that the row's seat
                        // numbers are checked against.
                        DataTable dttemp = dtDays.Copy();

                        string[] TF_NewDays = dttemp.AsEnumerable().Select(dr => dr.Field<string>(0)).ToArray();
                        string[] SR_SeatNonDeleted = Objproperties.SF_SeatNo.Split(',');

                        string TF_NewDaysJoin = string.Join(",", TF_NewDays);
                        string SR_SeatNonDeletedJoin = string.Join(",", SR_SeatNonDeleted);
                        // Except yields the row's distinct seat numbers that are missing from that
                        // column, and the Union with an empty set leaves the result unchanged.
                        // Example: SF_SeatNo "A1,A2" against a column holding only "A1" gives
                        // newvalue "A2".
                        string[] newcolumn = SR_SeatNonDeleted.Except(TF_NewDays).Union(SR_SeatNonDeleted.Except(SR_SeatNonDeleted)).ToArray();

                        string newvalue = string.Join(",", newcolumn);


                        // Any missing seat number blocks the whole row. It is added to
                        // msgnotexist, labelled Date, and nothing is saved for that row.
                        if (newvalue != "")
                        {
                            msgexist = "";
                            msgnotexist = msgnotexist + "Save Seatwise Route Rate " + "From : " + FromCity + " TO : " + ToCity + " Date :" + newvalue + " \n";
                            Status = false;
                            continue;
                        }
                        else if (newvalue == "")
                        {
                            // An inactive row with rate 0 is skipped unless Retired is ticked. The
                            // warning shows only while Status is still true, so a run of such rows
                            // warns once; a later success resets Status and lets the warning
                            // appear again.
                            if (Objproperties.SF_IsActive == 0)
                            {
                                if (Objproperties.SF_SeatRate == 0)
                                {
                                    if (ChkRetired.Checked == false)
                                    {
                                        if (Status == true)
                                        {
                                            ZalviRen.Show(Objproperties.SF_SeatNo + "\n Please Check Is Active Or check Is Retired", (CommonData.LanguageName == "English") ? "JalsaNor" : "JalsaNor", ZalviRen.MessageIcon.Warning);
                                            Status = false;
                                        }
                                        continue;
                                    }
                                }
                            }
                            // An inactive row with a positive rate is saved with ISChange "1" and
                            // type AllSeat when Retired is ticked, else with "0" and an empty
                            // type. No continue follows, but the else-if chain ends the row
                            // anyway. Rows whose active value is neither 0 nor 1 match no branch
                            // and are not saved.
                            if (Objproperties.SF_IsActive == 0 && Objproperties.SF_SeatRate > 0)
                            {
                                msgexist = "";
                                Objproperties.SF_ISChange = ChkRetired.Checked ? "1" : "0";
                                Objproperties.ISFareChangeType = ChkRetired.Checked ? "AllSeat" : "";
                                bool success = ITSDatabase.InsertSeatwiseRate(Objproperties);
                                if (!success)
                                {
                                    msgexist = "";
                                    ZalviRen.Show(Objproperties.SF_SeatNo + "\n Rate could not be saved", (CommonData.LanguageName == "English") ? "JalsaNor" : "JalsaNor", ZalviRen.MessageIcon.Warning);
                                    Status = false;
                                    continue;
                                }
                                msgexist = (CommonData.LanguageName == "English") ? "Updated Successfully " : "Updated Successfully ";
                                Status = true;
                            }
                            else if (Objproperties.SF_IsActive == 1)
                            {
                                // An active row is written when its rate is positive, or when
                                // Retired is ticked. Other active rows are not saved.
                                if (Objproperties.SF_SeatRate > 0 || ChkRetired.Checked)
                                {
                                    msgexist = "";
                                    Objproperties.SF_ISChange = ChkRetired.Checked ? "1" : "0";
                                    Objproperties.ISFareChangeType = ChkRetired.Checked ? "AllSeat" : "";
                                    bool success = ITSDatabase.InsertSeatwiseRate(Objproperties);
                                    if (!success)
                                    {
                                        ZalviRen.Show(Objproperties.SF_SeatNo + "\n Rate could not be saved", (CommonData.LanguageName == "English") ? "JalsaNor" : "JalsaNor", ZalviRen.MessageIcon.Warning);
                                        Status = false;
                                        continue;
                                    }
                                    msgexist = (CommonData.LanguageName == "English") ? "Updated Successfully" : "Updated Successfully";
                                    Status = true;
                                    continue;
                                }
                            }
                            else if (Objproperties.SF_IsActive == 0)
                            {
                                // This branch is reached only for an inactive row whose rate is
                                // not positive and that passed the check above: rate 0 with
                                // Retired ticked, or a negative rate. With chkDefaultF ticked,
                                // both change fields are set to "2".
                                if (chkDefaultF.Checked)
                                {
                                    msgexist = "";
                                    Objproperties.SF_ISChange = "2";
                                    Objproperties.ISFareChangeType = "2";
                                    bool success = ITSDatabase.InsertSeatwiseRate(Objproperties);
                                    if (!success)
                                    {
                                        ZalviRen.Show(Objproperties.SF_SeatNo + "\n Rate could not be saved", (CommonData.LanguageName == "English") ? "JalsaNor" : "JalsaNor", ZalviRen.MessageIcon.Warning);
                                        Status = false;
                                        continue;
                                    }
                                    msgexist = (CommonData.LanguageName == "English") ? "Updated Successfully" : "Updated Successfully";
                                    Status = true;
                                    continue;
                                }
                                // Without chkDefaultF only SF_ISChange is set, so ISFareChangeType
                                // keeps whatever an earlier row left on the shared object.
                                msgexist = "";
                                Objproperties.SF_ISChange = "2";
                                if (!ITSDatabase.InsertSeatwiseRate(Objproperties))
                                {
                                    ZalviRen.Show(Objproperties.SF_SeatNo + "\n Rate could not be saved", (CommonData.LanguageName == "English") ? "JalsaNor" : "JalsaNor", ZalviRen.MessageIcon.Warning);
                                    Status = false;
                                    continue;
                                }
                                msgexist = (CommonData.LanguageName == "English") ? "Updated Successfully" : "Updated Successfully";
                                Status = true;
                                continue;
                            }
                        }
                    }
                }
                // Rows with missing seats take priority. The confirm dialog appears only if the
                // last row processed ended in success, and Yes only hides the save button; nothing
                // further is saved.
                if (msgnotexist != "")
                {
                    if (Status == true)
                    {
                        msgexist = "";
                        DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(msgnotexist + "  Are you sure you want to Continue ?", "JalsaNor", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.Yes)
                        {
                            btnmainsave.Visible = false;
                        }
                    }                    
                }
                else if (Status == true)
                {
                    // Reached when every ticked row passed the seat check and the last outcome was
                    // a success: the final message shows, save is hidden, and the cmdseratwise
                    // click handler runs. With no ticked rows Status stays true and msgexist is
                    // empty, so an empty message shows.
                    msgnotexist = "";
                    ZalviRen.Show(msgexist, (CommonData.LanguageName == "English") ? "JalsaNor" : "JalsaNor", ZalviRen.MessageIcon.Information);
                    btnmainsave.Visible = false;
                    btncmdrak_Clik(cmdseratwise, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the user sees no dialog.
                AppShared.SetErrorLog("Error in Refrershing Pnr Status :" + ex.ToString());
            }
        }

        #endregion

        #region :\---- ***** Controls_Events  & Functions *****  ----/:

        /// <summary>
        /// Completing worker2 triggers no action.
        /// </summary>
        private void worker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Writes 1 or 0 into every row's active cell. SaveSeatWiseFare reads that cell as
        /// SF_IsActive to pick the save branch.
        /// </summary>
        private void chkAllSel_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgSeatingPlan.Rows.Count; i++)
            {
                dgSeatingPlan.Rows[i].Cells[CellActive.Index].Value = ((chkAllSel.Checked ? 1 : 0));
            }
        }

        /// <summary>
        /// Enables panel5 only while btnmainsave is hidden, which a successful save brings about.
        /// The checkbox's own state is not read.
        /// </summary>
        private void chkmainenable_CheckedChanged(object sender, EventArgs e)
        {
            panel5.Enabled = btnmainsave.Visible ? false : true;
        }

        /// <summary>
        /// Ticks or clears every row's check cell with 1 or 0, the numeric form SaveSeatWiseFare
        /// accepts alongside "True".
        /// </summary>
        private void chkSelectedWise_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgSeatingPlan.Rows.Count; i++)
            {
                DataGridViewCell cell = dgSeatingPlan.Rows[i].Cells[Cellchk.Index];
                cell.Value = ((chkSelectedWise.Checked == false) ? 0 : 1);
            }
        }

        /// <summary>
        /// Whichever of the two checkboxes is checked, both end up cleared, so neither stays ticked
        /// after this runs.
        /// </summary>
        private void Callallseats_CheckedChanged(object sender, EventArgs e)
        {
            if (Callallseats.Checked)
            {
                Callallseats2.Checked = false;
                Callallseats.Checked = false;
            }

            if (Callallseats2.Checked)
            {
                Callallseats.Checked = false;
                Callallseats2.Checked = false;
            }
        }

        /// <summary>
        /// Binds a table to a list box. A non-empty DistinctColumn, whose text is not otherwise
        /// used, sorts by ValueMembers and cuts the table to distinct pairs of the value and
        /// display columns before binding; only then is ValueMember set. The sort also changes the
        /// caller's DefaultView. Errors are only logged.
        /// </summary>
        private void ListSource(ListBox LSource, DataTable Tsource, string ValueMembers, string DisplayMember, string DistinctColumn)
        {
            try
            {
                if (DistinctColumn != "")
                {

                    Tsource.DefaultView.Sort = ValueMembers;
                    Tsource = Tsource.DefaultView.ToTable(true, ValueMembers, DisplayMember);
                }
                LSource.DataSource = Tsource;
                LSource.DisplayMember = DisplayMember;
                if (DistinctColumn != "")
                {
                    LSource.ValueMember = ValueMembers;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(ex.ToString());
            }
        }

        /// <summary>
        /// Selects each item in turn; in a single-selection list only the last item stays selected.
        /// SaveSeatWiseFare reads all Items regardless of selection.
        /// </summary>
        private void lbMonthDateSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lbMonthDate.Items.Count; i++)
            {
                lbMonthDate.SetSelected(i, true);
                lbMonthDate.EndUpdate();
            }
        }

        /// <summary>
        /// Clears the selection of every item. The saved dates do not change, because the save
        /// reads all Items.
        /// </summary>
        private void lbMonthDateClear_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lbMonthDate.Items.Count; i++)
            {
                lbMonthDate.SetSelected(i, false);
                lbMonthDate.EndUpdate();
            }
        }
    }
}
