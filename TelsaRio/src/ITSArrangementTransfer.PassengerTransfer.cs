/*
 * Checks whether the passengers of one bus arrangement can be moved to another, inside the
 * transfer form. PassengerTransfer picks one of two paths from the back-to-back checkbox. When it
 * is unchecked, every passenger in dtPassengerDetailsFrom must have a seat button in
 * plPassengerFrom with the chart seat colour. When it is checked, both arrangements' booked seats
 * are loaded into form fields, and each passenger's seat position (row, left, right and temp seat
 * number) is looked up in the destination. Both paths report their result through ZalviRen message
 * boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Win32;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns the booked rows whose branch column equals the given id and whose inspection
        /// status is 1 or 2. If an exception is thrown, it is logged and whatever filteredView
        /// holds is returned, which is an empty table if the copy or the table lookup failed.
        /// </summary>
        private DataTable FilteredBookedSeatsOnly(int iBranchId)
        {
            DataSet ds = new DataSet();
            DataTable filteredView = new DataTable();
            try
            {
                // Filtering a copy keeps the RowFilter set below off the shared dataset's default
                // view.
                ds = ITSDatabase.ds_BusArrangement.Copy();
                filteredView = ds.Tables[DBAccessNames.tbl_Booked];
                // For example, iBranchId 5 builds "[<branch column>]=5 and [<status column>]
                // in(1,2)".
                filteredView.DefaultView.RowFilter = "[" + DBAccessNames.ti_BranchId + "]" + "=" + iBranchId + " and [" + DBAccessNames.ti_InspectionStatus + "]" + " in(1,2) ";
                // ToTable builds a new table holding only the rows that pass the filter.
                filteredView = filteredView.DefaultView.ToTable();
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog("FilteredBookedSeatsOnly : " + Ex.ToString());
            }
            return filteredView;
        }

        /// <summary>
        /// Compares passenger numbers by row index and returns false at the first mismatch. It
        /// returns true when every dtFrom row matches the dtTo row at the same index, including
        /// when dtFrom is empty. Extra rows in dtTo are never looked at.
        /// </summary>
        private bool AreBothObjectSame(DataTable dtFrom, DataTable dtTo)
        {
            for (int iter = 0; iter < dtFrom.Rows.Count; iter++)
            {
                string strFrom = dtFrom.Rows[iter][DBAccessNames.ti_PassengerNo].ToString();
                string strTo = dtTo.Rows[iter][DBAccessNames.ti_PassengerNo].ToString();
                if (strFrom != strTo)
                    return false;
            }
            return true;
        }

        //Dictionary list for every strSeatFrom and strSeatTo pair
        public List<Dictionary<string, string>> GetSeatMappings(DataTable dtFrom, DataTable dtTo, DataTable dtBooked)
        {
            //List of all set of dictionary
            List<Dictionary<string, string>> allSeatMappings = new List<Dictionary<string, string>>();

            // Passengers with no source row, or with no destination row at the same position, are
            // skipped without notice, so the list can hold fewer entries than dtBooked has rows.
            foreach (DataRow seatrow in dtBooked.Rows)
            {
                string strPsgNo = seatrow[DBAccessNames.ti_PassengerNo].ToString().Trim();
                // The trimmed passenger number is placed inside a quoted string literal in the
                // Select filter.
                DataRow[]SeatsFrom=dtFrom.Select("["+DBAccessNames.ti_PassengerNo+"]='"+strPsgNo+"'");
                if (SeatsFrom.Length > 0)
                {
                    int iRow = Convert.ToInt32(SeatsFrom[0][DBAccessNames.ti_RowNo]);
                    int iLeft = Convert.ToInt32(SeatsFrom[0][DBAccessNames.ti_LeftSeats]);
                    int iRight = Convert.ToInt32(SeatsFrom[0][DBAccessNames.ti_RightSeats]);
                    int iTSeatNo = Convert.ToInt32(SeatsFrom[0][DBAccessNames.ti_TempSeatNo]);
                    // For example, row 3, left 2, right 2 and temp seat 7 selects the dtTo rows
                    // that have all four of those values.
                    string strFilter = "["+DBAccessNames.ti_RowNo+"]="+iRow+ " and [" + DBAccessNames.ti_LeftSeats + "]=" + iLeft + " and [" + DBAccessNames.ti_RightSeats + "]=" + iRight+ " and [" + DBAccessNames.ti_TempSeatNo + "]='" + iTSeatNo + "'";
                    DataRow[] SeatsTo = dtTo.Select(strFilter);
                    // When several destination rows match, only the first is used.
                    if (SeatsTo.Length > 0)
                    {
                        string strSeatFrom = strPsgNo;
                        string strSeatTo = SeatsTo[0][DBAccessNames.ti_PassengerNo].ToString().Trim();

                        Dictionary<string, string> dicSeatMapping = new Dictionary<string, string>
                           {
                                   { "from", strSeatFrom },
                                   { "to", strSeatTo }
                               };

                        //Add the dictionary into the list
                        allSeatMappings.Add(dicSeatMapping);
                    }
                }
            }
            return allSeatMappings;
        }

        /// <summary>
        /// Works like GetSeatMappings but records failures instead of skipping them. A passenger
        /// fails when no source row carries its number, or when no destination row has the same
        /// four position values. The out list is always created, and the method returns true only
        /// when that list is empty.
        /// </summary>
        private bool AreBothSeatLayoutsCompatible (DataTable dtFrom,DataTable dtTo,DataTable dtBooked, out List<string> lstFailedSeats)
        {
            lstFailedSeats = new List<string>();
            foreach (DataRow drBook in dtBooked.Rows)
            {
                string strPassengerNo = drBook[DBAccessNames.ti_PassengerNo].ToString().Trim();

                // Both sides are compared after trimming, and the first matching row is used if
                // numbers repeat.
                DataRow matchRowFrom = dtFrom.AsEnumerable()
                    .FirstOrDefault(row => row[DBAccessNames.ti_PassengerNo].ToString().Trim() == strPassengerNo);

                if (matchRowFrom == null)
                {
                    lstFailedSeats.Add(strPassengerNo);
                    continue;
                }

                int rowNo = AppShared.ConvertToInt32(matchRowFrom[DBAccessNames.ti_RowNo]);
                int leftSeat = AppShared.ConvertToInt32(matchRowFrom[DBAccessNames.ti_LeftSeats]);
                int rightSeat = AppShared.ConvertToInt32(matchRowFrom[DBAccessNames.ti_RightSeats]);
                int tempSeatNo = AppShared.ConvertToInt32(matchRowFrom[DBAccessNames.ti_TempSeatNo]);
                int extraSeatFrom = AppShared.ConvertToInt32(matchRowFrom["ExtraSeat"]);

                // The values are converted with AppShared.ConvertToInt32, while GetSeatMappings
                // uses string filters.
                DataRow matchRowTo = dtTo.AsEnumerable()
                    .FirstOrDefault(row =>
                        AppShared.ConvertToInt32(row[DBAccessNames.ti_RowNo]) == rowNo &&
                        AppShared.ConvertToInt32(row[DBAccessNames.ti_LeftSeats]) == leftSeat &&
                        AppShared.ConvertToInt32(row[DBAccessNames.ti_RightSeats]) == rightSeat &&
                        AppShared.ConvertToInt32(row[DBAccessNames.ti_TempSeatNo]) == tempSeatNo);

                if (matchRowTo == null)
                {
                    lstFailedSeats.Add(strPassengerNo);
                }
            }
            return lstFailedSeats.Count == 0;
        }



        /// <summary>
        /// Exceptions from either path are logged and not rethrown, so the form stays open.
        /// </summary>
        private void PassengerTransfer()
        {
            try
            {
                if (!chkBackToBackBusArrangement.Checked)
                {
                    DataTable dtThisPassenger = dtPassengerDetailsFrom;
                    // With no passenger rows, no message is shown at all.
                    if (dtThisPassenger.Rows.Count > 0)
                    {
                        ProceedPassengerTransfer(dtThisPassenger);
                    }
                }
                else
                    ExpandLayoutToPassengerTransfer();
            }
            catch (Exception Ex) { AppShared.SetErrorLog("PassengerTransfer : " + Ex.ToString()); }
        }

        /// <summary>
        /// Each passenger number must match a seat button on the source panel. If even one does
        /// not, only the warning is shown.
        /// </summary>
        private void ProceedPassengerTransfer(DataTable dtThisPassenger)
        {
            bool bAnyFail = false;
            List<string> lstAllFailedSeats = new List<string>();

            foreach (DataRow dr in dtThisPassenger.Rows)
            {
                string strPsgNo = dr[DBAccessNames.ti_PassengerNo].ToString().Trim();

                bool bResult = GetControlPsgAsButton(plPassengerFrom, strPsgNo);
                if (!bResult)
                {
                    bAnyFail = true;
                    lstAllFailedSeats.Add(strPsgNo);
                }
            }

            if (bAnyFail)
                ZalviRen.Show("Some passenger objects are not formed in the previous bus screen", "Arrangement Transfer", ZalviRen.MessageIcon.Warning);
            else
            {
                string infoSeats = lstAllFailedSeats.Count > 0 ? string.Join(", ", lstAllFailedSeats.ToArray()) : "";
                ZalviRen.Show("Arrangement Completed Successfully" + "\n" + "Not Transferred Passengers are: " + infoSeats, "Arrangement Transfer", ZalviRen.MessageIcon.Information);
            }
        }

        private void ExpandLayoutToPassengerTransfer()
        {
            // The destination id is read from the combo box here, so the booked-seat tables below
            // always reflect the current selection.
            iArrangementIdTo = AppShared.ConvertToInt32(cbxTransferToSchedule.SelectedValue);
            // Both booked tables are stored in form fields, where other members of the form can
            // read them after this call.
            dtBookedSeatInfoFrom = FilteredBookedSeatsOnly(iArrangementIdFrom);

            dtBookedSeatInfoTo = FilteredBookedSeatsOnly(iArrangementIdTo);

            if (dtPassengerDetailsFrom.Rows.Count > 0)
            {
                List<string> lstDestinationNotOccupied;

                bool isLayoutCompatible = AreBothSeatLayoutsCompatible(dtBookedSeatInfoFrom, dtBookedSeatInfoTo, dtPassengerDetailsFrom, out lstDestinationNotOccupied);

                if (isLayoutCompatible)
                {
                    ZalviRen.Show("A Permission Error Occured", "Arrangement Transfer", ZalviRen.MessageIcon.Warning);
                    return;
                }

                // Lists the passenger numbers that have no destination row at the same seat
                // position.
                if (lstDestinationNotOccupied.Count > 0)
                {
                    string strInfo = string.Join(", ", lstDestinationNotOccupied.ToArray());
                    ZalviRen.Show("Not able to transfer this Seats : " + strInfo + ".", "Classic", ZalviRen.MessageIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Searches only the Button controls placed directly on the panel. A button whose trimmed
        /// text matches but whose colour differs does not stop the search, so a later button with
        /// the same text can still give true.
        /// </summary>
        private bool GetControlPsgAsButton(Panel pl, string strCobject)
        {
            foreach (Button lb in pl.Controls.OfType<Button>())
            {
                if (lb.Text.Trim() == strCobject)
                {
                    if (lb.BackColor == AppShared.ChartSeatBackColor)
                        return true;
                }
            }
            return false;
        }


        private void SomeError()
        {
            // The message text depends on which transfer mode the checkbox selects.
            string strError = chkBackToBackBusArrangement.Checked ? "Sorry Mapping seat layout doesn't match" : "Seat layout status are not same";
            ZalviRen.Show(strError, "Arrangement Transfer", ZalviRen.MessageIcon.Warning);
            // Validation runs again after the warning is shown.
            btnValidate_Click();
        }
    }
}
