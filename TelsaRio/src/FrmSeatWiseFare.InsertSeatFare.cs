/*
 * Builds a comma-separated list of travel dates from the form's date options, collects seat-fare
 * grid rows into a 16-column DataTable, and sends them in one bulk insert through a stored
 * procedure. Dates come either from the journey-date range, filtered to all days or to the checked
 * weekdays, or from a list of day/month/year strings. Grid rows are taken only when their flag
 * qualifies, and a row whose fare seat numbers already appear in dtTempExistingFare is reported
 * and skipped rather than added. Every added row carries the same date string and the booking
 * identifiers from curBookingObj. Problems are shown in a message and the form is reset through
 * Btn_Clear_Click, while exceptions are written to the error log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class FrmSeatWiseFare : Form
    {
        /// <summary>
        /// The whole body runs inside a try block, so any exception, such as an invalid listed
        /// date, is logged instead of shown to the user.
        /// </summary>
        void Btn_Insert_Click()
        {
            try
            {
                DateTime datFrom = dtpJourneyDate.Value;
                DateTime datTo = dtpToDate.Value;
                StringBuilder stbDays = new StringBuilder();
                // The range branch walks from the journey date to the to-date, both ends included.
                // If the to-date is earlier, the loop never runs and strDays stays empty.
                if (rdoAllDays.Checked || rdoWeekDays.Checked)
                {
                    // Holds the weekday numbers read from each checked box's Tag. It stays empty
                    // for the all-days option, where it is not consulted.
                    HashSet<int> intDays = new HashSet<int>();
                    #region Single Day
                    if (rdoWeekDays.Checked)
                    {
                        if (chkWeekSun.Checked) intDays.Add(Convert.ToInt32(chkWeekSun.Tag));
                        if (chkWeekMon.Checked) intDays.Add(Convert.ToInt32(chkWeekMon.Tag));
                        if (chkWeekTue.Checked) intDays.Add(Convert.ToInt32(chkWeekTue.Tag));
                        if (chkWeekWed.Checked) intDays.Add(Convert.ToInt32(chkWeekWed.Tag));
                        if (chkWeekThu.Checked) intDays.Add(Convert.ToInt32(chkWeekThu.Tag));
                        if (chkWeekFri.Checked) intDays.Add(Convert.ToInt32(chkWeekFri.Tag));
                        if (chkWeekSat.Checked) intDays.Add(Convert.ToInt32(chkWeekSat.Tag));
                    }
                    #endregion
                    while (datFrom <= datTo)
                    {
                        // DayOfWeek converts to 0 for Sunday through 6 for Saturday, so a checkbox
                        // Tag matches only if it uses the same numbering. For example, a
                        // Monday-to-Sunday range with only the Monday and Wednesday boxes checked
                        // appends two dates.
                        if (rdoAllDays.Checked || intDays.Contains(Convert.ToInt32(datFrom.DayOfWeek)))
                            stbDays.Append(datFrom.ToString(Consts.Format.Date)).Append(',');
                        datFrom = datFrom.AddDays(1);
                    }
                }
                #region Multiple Date
                else if (rdoListedDates.Checked)
                {
                    foreach (object item in lstSelectedDates.Items)
                    {
                        string strDateValue = item.ToString();
                        // Items are read as day/month/year, so index 2 is the year, 1 the month
                        // and 0 the day. Items that do not split into exactly three parts are
                        // skipped, and an impossible day or month throws from the DateTime
                        // constructor into the catch.
                        string[] arrDateValues = strDateValue.Split('/');
                        if (arrDateValues.Length == 3)
                        {
                            DateTime dateValue = new DateTime(AppShared.ConvertToInt32(arrDateValues[2]),
                                AppShared.ConvertToInt32(arrDateValues[1]), AppShared.ConvertToInt32(arrDateValues[0]));
                            stbDays.Append(dateValue.ToString(Consts.Format.Date)).Append(',');
                        }
                    }
                }
                #endregion
                // Drops the trailing comma left by each Append, so three dates become "d1,d2,d3".
                // With no dates the string is empty, yet rows are still built with it.
                string strDays = stbDays.ToString().TrimEnd(',');
                DataTable dtbltemp = new DataTable();
                // Rows.Add below fills these columns by position, so its argument list must stay
                // in this order.
                dtbltemp.Columns.AddRange(new DataColumn[16] { 
    new DataColumn(Column.CM_CompanyID, typeof(int)),
    new DataColumn(Column.BM_BranchID, typeof(int)),
    new DataColumn(Column.UM_UserID, typeof(int)),
    new DataColumn("CM_CompanyID_BookBy", typeof(int)),
    new DataColumn(Column.RM_RouteID, typeof(int)),
    new DataColumn(Column.RT_RouteTimeID, typeof(int)),
    new DataColumn(Column.MainArragementID, typeof(int)),
    new DataColumn("BT_Date", typeof(string)),
    new DataColumn("SeatFrom", typeof(int)),
    new DataColumn("SeatTo", typeof(int)),
    new DataColumn("FareAmt", typeof(int)),
    new DataColumn("FareSeatNo", typeof(string)),
    new DataColumn(Column.ConcessionID, typeof(int)),
    new DataColumn(Column.FlagTicketOrVoucher, typeof(int)),
    new DataColumn(Column.voucherNoofPerson, typeof(int)),
    new DataColumn(Column.LiveIP, typeof(string))});
                // Seat numbers that already have a fare, kept in a set for a quick lookup on each
                // grid row.
                var lstExsitingFareSeatNo = new HashSet<string>(dtTempExistingFare.AsEnumerable().Select(t => t.Field<string>(Column.FareSeatNo)));
                bool isInvalidData = false;
                StringBuilder sbDataInvalid = new StringBuilder();
                foreach (DataGridViewRow rows in dgvSeatFare.Rows)
                {
                    var cellFlag = rows.Cells[colRowFlag.Index].Value;
                    // Only rows whose flag equals ChkFlg.Accomodating or converts to -1 are saved.
                    // Every other row is ignored.
                    if (cellFlag != null && (AppShared.SafeString(cellFlag) == ChkFlg.Accomodating || AppShared.ConvertToInt32(cellFlag) == -1))
                    {
                        int intFrmSeatNo = AppShared.ConvertToInt32(rows.Cells[colFromSeatNo.Index].Value);
                        int intToSeatNo = AppShared.ConvertToInt32(rows.Cells[colToSeatNo.Index].Value);
                        int IntFareAmt = AppShared.ConvertToInt32(rows.Cells[colFareAmount.Index].Value);
                        string strFaresSeats = AppShared.SafeString(rows.Cells[colFareSeatNo.Index].Value);
                        int intConcessionID = AppShared.ConvertToInt32(rows.Cells[colConcession.Index].Value);
                        // Splits the fare seat text on commas and keeps each piece that exactly
                        // matches an existing seat number. The match is exact, so a space after a
                        // comma prevents a match.
                        List<string> lstStrFareSeat = strFaresSeats.Split(',').ToList();
                        List<string> lstSameFareSeat = lstStrFareSeat.Where(t => lstExsitingFareSeatNo.Contains(t)).ToList();
                        if (lstSameFareSeat.Count > 0)
                        {
                            sbDataInvalid.AppendFormat("Service No.: {0}, Time: {1},  FareSeatNo {2} Already present", AppShared.SafeString(rows.Cells[colServiceNo.Index].Value), AppShared.SafeString(rows.Cells[colServiceTime.Index].Value), string.Join(",", lstSameFareSeat.ToArray()));
                            isInvalidData = true;
                            // The conflicting row is left out, but the remaining grid rows are
                            // still checked.
                            continue;
                        }
                        // The user column gets the first admin login's UM_UserID when an admin
                        // login row exists, and Branch_User_Id otherwise.
                        int intCompid = 0;
                        if (AppShared.dtAdminUserLogin.Rows.Count > 0)
                            intCompid = AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0][Column.UM_UserID]);
                        else
                            intCompid = AppShared.Branch_User_Id;
                        dtbltemp.Rows.Add(curBookingObj.CM_CompanyID,
                            AppShared.Branch_Id,
                            intCompid,
                            curBookingObj.CM_CompanyID_BookBy,
                            curBookingObj.RM_RouteID,
                            curBookingObj.RT_RouteTimeID,
                            curBookingObj.MainArragementID,
                            strDays,
                            intFrmSeatNo,
                            intToSeatNo,
                            IntFareAmt,
                            strFaresSeats,
                            intConcessionID,
                            rdoQuota.Checked ? ChkFlg.Quota : ChkFlg.Normal,
                            rdoQuota.Checked ? ChkFlg.Normal : ChkFlg.Accomodating,
                            string.Concat(AppShared.LiveIP, "/", AppShared.RegistrationID));
                    }
                }
                // After the conflicts are reported and the form is cleared, execution continues,
                // so valid rows already collected are still inserted below.
                if (isInvalidData)
                {
                    ZalviRen.Show(sbDataInvalid + "\nPlease Remove Comma Seperated Values", "Stop", ZalviRen.MessageIcon.Error);
                    lblWait.Visible = false;
                    Btn_Clear_Click(Btn_Clear, new EventArgs());
                }
                if (dtbltemp.Rows.Count > 0)
                {
                    // A non-empty returned string is treated as an error message, and an empty one
                    // as success.
                    string strError = ITSDatabase.BulkInsertWithMessage(dtbltemp, "TVP_SP_Insert_Vehicle_Layout_Arrange_Seat_Proportion_Type_Byissue",
                        "SP_Insert_Vehicle_Layout_Arrange_Seat_Proportion_Type_Byissue", 0);
                    if (strError != "")
                    {
                        ZalviRen.Show(strError, "", ZalviRen.MessageIcon.Error);
                        lblWait.Visible = false;
                        Btn_Clear_Click(Btn_Clear, new EventArgs());
                    }
                }
                else
                {
                    // Also reached when every flagged row was rejected as a duplicate, so the user
                    // can see both messages one after the other.
                    ZalviRen.Show("Please Enter and Proper Values", "", ZalviRen.MessageIcon.Error);
                    lblWait.Visible = false;
                    Btn_Clear_Click(Btn_Clear, new EventArgs());
                }
                dtbltemp.Clear();
                dtbltemp.Dispose();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Proportion Arrange Seat Small Error - " + ex.ToString());
            }
        }

        /// <summary>
        /// Disposes componentContainer only on explicit disposal and only when it exists, then lets
        /// the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && componentContainer != null)
            {
                componentContainer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
