/*
 * Builds a list of target dates and writes seat-wise fares for the route, and holds the form's
 * grid and list helpers. bgwProcess_DoWork turns the chosen date mode (a daily range, chosen
 * weekdays in a range, or a calendar list) into one comma-joined string. It then walks the grid
 * rows marked -1 in the select column, checks their seats against dtRoute, and calls
 * ITSDatabase.InsertSeatwiseRate for each qualifying row. The outcome goes into the shared
 * validate field, which bgwProcess_RunWorkerCompleted shows before calling btnClose_Click. The
 * select-all and toggle handlers write the -1/0 cell values that DoWork reads, and BindList and
 * FillSeatWise fill the month/year lists and the grid.
 */
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetSeatWiseFare : Form
    {
        private void bgwProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            // Dates are kept as dd-MMM-yyyy text and parsed back with Convert.ToDateTime on each
            // pass, so both formatting and parsing follow the current culture's month names.
            string propDate = dtpFromDate.Value.ToString("dd-MMM-yyyy");
            string todateprtop = dtpToDate.Value.ToString("dd-MMM-yyyy");
            string tempDate = "";
            if (rdoDaily.Checked)
            {
                // The range is inclusive, so a three-day range gives three entries; if the
                // from-date is later than the to-date, the loop never runs and tempDate stays
                // empty.
                while (Convert.ToDateTime(propDate) <=
                                Convert.ToDateTime(todateprtop))
                {
                    tempDate += propDate + ",";

                    propDate = Convert.ToDateTime(propDate).AddDays(1).
                                ToString("dd-MMM-yyyy");
                }
            }
            else if (rdoWeekly.Checked)
            {
                while (Convert.ToDateTime(propDate) <=
                                    Convert.ToDateTime(todateprtop))
                {
                    DateTime dateValue = Convert.ToDateTime(propDate);

                    // DayOfWeek numbers Sunday as 0 through Saturday as 6, so each checkbox Tag
                    // must hold its day's number for a match.
                    int dayOfWeek = Convert.ToInt32(dateValue.DayOfWeek);

                    // The else-if chain adds a date at most once, and only when the checkbox whose
                    // Tag equals that weekday is checked.
                    if (Convert.ToInt32(chkSu.Tag)==dayOfWeek && chkSu.Checked)
                    {
                        tempDate += propDate + ",";
                    }
                    else if (Convert.ToInt32(chkMo.Tag) == dayOfWeek && chkMo.Checked)
                    {
                        tempDate += propDate + ",";
                    }
                    else if (Convert.ToInt32(chkTu.Tag) == dayOfWeek && chkTu.Checked)
                    {
                        tempDate += propDate + ",";
                    }
                    else if (Convert.ToInt32(chkTh.Tag) == dayOfWeek && chkTh.Checked)
                    {
                        tempDate += propDate + ",";
                    }
                    else if (Convert.ToInt32(chkWe.Tag) == dayOfWeek && chkWe.Checked)
                    {
                        tempDate += propDate + ",";
                    }
                    else if (Convert.ToInt32(chkFr.Tag) == dayOfWeek && chkFr.Checked)
                    {
                        tempDate += propDate + ",";
                    }
                    else if (Convert.ToInt32(chkSa.Tag) == dayOfWeek && chkSa.Checked)
                    {
                        tempDate += propDate + ",";
                    }
                    propDate = Convert.ToDateTime(propDate).AddDays(1).
                                ToString("dd-MMM-yyyy");
                }
            }
            else if (rdoCalanderList.Checked)
            {
                // Every entry in clbCalander.Items is taken, not only selected ones.
                foreach (var item in clbCalander.Items)
                {
                    // Each item is read as month/day/year: part 0 is passed as the month, part 1
                    // as the day and part 2 as the year; an item with fewer than three parts
                    // throws and reaches RunWorkerCompleted as e.Error.
                    string[] strselecteddate = item.ToString().Split('/');

                    tempDate += new DateTime(AppShared.ConvertToInt32(strselecteddate[2]), AppShared.ConvertToInt32(strselecteddate[0]),
                            AppShared.ConvertToInt32(strselecteddate[1])).ToString("dd-MMM-yyyy") + ",";
                }
            }
            // Dropping the trailing comma leaves IN_DateString as a plain comma-joined list; if no
            // date qualified, it stays empty.
            if (tempDate.EndsWith(","))
            {
                tempDate = tempDate.Remove(tempDate.Length -1);
            }
            PROP_SeatWiseFare objPSFare;

            // One fare object is reused for every row, so a field that a branch does not set keeps
            // the value an earlier row gave it.
            objPSFare = new PROP_SeatWiseFare();
            objPSFare.RM_RouteID = objPSVar.RM_RouteID;
            objPSFare.RT_RouteTimeID = objPSVar.RT_RouteTimeID;
            objPSFare.AM_ArragnementID = objPSVar.MainArragementID;
            objPSFare.IN_DateString = tempDate;

            // Makes the zero-rate warning appear once per run, even when many rows hit that case.
            bool showZeroRateWarning = true;
            for (int i = 0; i < dgvSeatWise.Rows.Count; i += 1)
            {
                // Only rows whose select cell holds -1, as text or as a number, are processed;
                // tglBsSelect_Click writes these values.
                if (AppShared.SafeString(dgvSeatWise.Rows[i].Cells[dgCSelect.Index].Value) == "-1"
                    || AppShared.ConvertToInt32(dgvSeatWise.Rows[i].Cells[dgCSelect.Index].Value) == -1)
                {
                    string strFrom = AppShared.SafeString(dgvSeatWise.Rows[i].Cells[dgCFromcity.Index].Value);
                    string strTo = AppShared.SafeString(dgvSeatWise.Rows[i].Cells[dgCToCity.Index].Value);
                    objPSFare.RTM_FromCityID = AppShared.ConvertToInt32(dgvSeatWise.Rows[i].Cells[dgCFromcityID.Index].Value);
                    objPSFare.RTM_ToCityID = AppShared.ConvertToInt32(dgvSeatWise.Rows[i].Cells[dgCToCityID.Index].Value);
                    objPSFare.SF_IsActive = AppShared.ConvertToInt32(dgvSeatWise.Rows[i].Cells[dgCSeatIsactive.Index].Value);
                    objPSFare.SF_SeatNo = AppShared.SafeString(dgvSeatWise.Rows[i].Cells[dgcSeatNo.Index].Value);
                    objPSFare.SF_SeatRate = AppShared.ConvertToInt32(dgvSeatWise.Rows[i].Cells[dgcSeatRate.Index].Value);

                    DataTable dtAllSeat = dtRoute.Copy();
                    string[] AllClientCodes = dtAllSeat.AsEnumerable()
                       .Select(r => r.Field<string>("AM_SeatNo"))
                       .ToArray();
                    // SF_SeatNo may hold several seat numbers separated by commas.
                    string[] AllSlectClientCodes = objPSFare.SF_SeatNo.Split(',');
                    string changesall = string.Join(",", AllClientCodes);
                    string selectcode = string.Join(",", AllSlectClientCodes);
                    // Yields the distinct seats of this row that are absent from dtRoute's
                    // AM_SeatNo values; for example, row seats 1,2,9 against route seats 1 through
                    // 8 give 9.
                    string[] UnionSeatCode = AllSlectClientCodes.Except(AllClientCodes).Union(AllSlectClientCodes.Except(AllSlectClientCodes)).ToArray();
                    string UnionCode = string.Join(",", UnionSeatCode);
                    // A row with unknown seats writes nothing and only sets the message, but a
                    // later row overwrites validate, so the last processed row decides what
                    // RunWorkerCompleted shows.
                    if (UnionCode != "")
                    {
                        validate = "";
                        validate = strFrom + " to " + strTo + " for seat no : " + UnionCode + " that is not available for this route";
                    }
                    else
                    { 
                    // An active row with rate 0 in per-date mode writes nothing and only triggers
                    // the one-time warning.
                    if (objPSFare.SF_IsActive == -1 && objPSFare.SF_SeatRate == 0 && !rdoAllDate.Checked)
                    {
                        if (showZeroRateWarning)
                        {
                            ZalviRen.Show(objPSFare.SF_SeatNo + " you can't set seat fare 0 set Default seat Fare", "Warning", ZalviRen.MessageIcon.Warning);
                            showZeroRateWarning = false;
                        }
                    }
                    else if (objPSFare.SF_IsActive == -1 && objPSFare.SF_SeatRate > 0)
                    {
                                        // With a positive rate on an active row, SF_ISChange is 1
                                        // and the type is A when rdoAllDate is checked; otherwise
                                        // they are 0 and S.
                                        validate = "";
                                        objPSFare.SF_ISChange = rdoAllDate.Checked ? "1" : "0";
                                        objPSFare.ISFareChangeType= rdoAllDate.Checked ? "A" : "S";
                                        bool b = ITSDatabase.InsertSeatwiseRate(objPSFare);
                                        validate = "Done";
                                    }
                    else if (objPSFare.SF_IsActive == -1)
                    {
                        // Active rows that reach here have either rate 0 with rdoAllDate checked
                        // or a negative rate; only a negative rate with rdoAllDate checked is
                        // written.
                        if (objPSFare.SF_SeatRate < 0 && rdoAllDate.Checked)
                            {
                                        validate = "";
                                        objPSFare.SF_ISChange = rdoAllDate.Checked ? "1" : "0";
                                        objPSFare.ISFareChangeType = rdoAllDate.Checked ? "A" : "S";
                                        ITSDatabase.InsertSeatwiseRate(objPSFare);
                                        validate = "Done";
                            }
                    }
                    else if (objPSFare.SF_IsActive == 0 && rdoBackDefSeatFare.Checked)
                    {
                                        // An inactive row with rdoBackDefSeatFare checked is
                                        // written with change type B.
                                        validate = "";
                                        objPSFare.SF_ISChange = "0";
                                        objPSFare.ISFareChangeType = "B";
                                        ITSDatabase.InsertSeatwiseRate(objPSFare);
                                        validate = "Done";
                    }
                     else if (objPSFare.SF_IsActive == 0)
                            {
                                        // ISFareChangeType is not assigned in this branch, so it
                                        // carries an earlier row's value, or whatever a new
                                        // PROP_SeatWiseFare holds if no row set it.
                                        validate = "";
                                        objPSFare.SF_ISChange = "0";
                                        bool b1 = ITSDatabase.InsertSeatwiseRate(objPSFare);
                                        validate = "Done";
                            }
                    }
                }
            }
        }

        private void bgwProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // pnMessage is hidden on both the error path and the success path.
            pnMessage.Visible = false;
            if (e.Error != null)
            {
                // When DoWork threw, its message is shown, validate is skipped and btnClose_Click
                // is not called.
                ZalviRen.Show(e.Error.Message, "Warning", ZalviRen.MessageIcon.Warning);
                return;
            }
            // validate holds the last processed row's result; if no row was processed, it keeps
            // whatever it held before the run.
            ZalviRen.Show(validate, "Warning", ZalviRen.MessageIcon.Warning);
            btnClose_Click(btnClose, new EventArgs());
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // The -1/0 values written here become SF_IsActive in DoWork and pick its active or
            // inactive branches.
            for (int i = 0; i < dgvSeatWise.Rows.Count; i += 1)
            {
                // Sets every row's active cell to -1 or 0 to match the header checkbox.
                dgvSeatWise.Rows[i].Cells[dgCSeatIsactive.Index].Value = chkSelectAll.Checked ? -1 : 0;
            }
        }

        private void toggleGrid_Click(object sender, EventArgs e)
        {
            // The button is disabled while pnMessage is visible, and RunWorkerCompleted hides that
            // panel.
            pnHideGridButton.Enabled = pnMessage.Visible ? false : true;
        }

        private void tglBsSelect_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvSeatWise.Rows.Count; i += 1)
            {
                var cell = dgvSeatWise.Rows[i].Cells[dgCSelect.Index];
                // Sets every row's select cell to -1 when the toggle is on, and 0 when it is off.
                cell.Value = tglBsSelect.Checked ? -1 : 0;
            }
        }

        private void rdoCalandarList_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps rdoAllDate and rdoBackCurrentRate from both staying checked: if both are on,
            // this block clears rdoBackCurrentRate, the second block is skipped, and rdoAllDate
            // wins.
            if (rdoAllDate.Checked)
            {
                rdoBackCurrentRate.Checked = false;
                rdoAllDate.Checked = true;
            }
            if (rdoBackCurrentRate.Checked)
            {
                rdoAllDate.Checked = false;
                rdoBackCurrentRate.Checked = true;
            }
        }

        private void BindList(ListBox lst, DataTable dtshow, string ValueMember, string DisplayMember, string orderbyMember = "")
        {
            // With an order column, the view is sorted by ValueMember and reduced to distinct rows
            // of orderbyMember and DisplayMember, so rows sharing both values become one list
            // entry.
            if (orderbyMember != "")
            {
                dtshow.DefaultView.Sort = ValueMember;
                dtshow = (dtshow.DefaultView).ToTable(true, orderbyMember, DisplayMember);
            }
            lst.DataSource = dtshow;
            lst.DisplayMember = DisplayMember;
            // Without an order column, the list keeps whatever ValueMember it already had.
            if (orderbyMember != "")
            {
                lst.ValueMember = orderbyMember;
            }
        }

        private void btMonAll_Click(object sender, EventArgs e)
        {
            // Marks each month entry selected, one index at a time.
            for (int i = 0; i < lstMonth.Items.Count; i += 1)
            {
                lstMonth.SetSelected(i, true);
                lstMonth.EndUpdate();
            }
        }

        private void btnYearALl_Click(object sender, EventArgs e)
        {
            // Marks each year entry selected, one index at a time.
            for (int i = 0; i < lstYear.Items.Count; i += 1)
            {
                lstYear.SetSelected(i, true);
                lstYear.EndUpdate();
            }
        }

        private void FillSeatWise(object sender, EventArgs e)
        {
            try
            {
                // Passes a copy, so the binding code works on its own table rather than on
                // dtSeatwise, with lstMonth paired to SF_Month and lstYear paired to SF_Year.
                dtbindshow(dgvSeatWise, dtSeatwise.Copy(), lstMonth, lstYear, "SF_Month", "SF_Year");
            }
            catch (Exception ex)
            {
                // A failure while binding is shown in a message box instead of escaping the
                // handler.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
