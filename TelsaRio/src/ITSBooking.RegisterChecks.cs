/*
 * Two register checks look up a student by ID card in a DataTable and then look for a group row
 * linked to the year filters built from subjPerYear - 1 and subjPerYear + 1. Each check returns an
 * empty string or one or two entries joined by CodeChecker.SoldierCode(). Both checks filter
 * copies made with DataTable.Copy, so the shared c819b6d70f14a0e00c643e365363e63e9 table and the
 * passed-in table are never re-filtered. checkValidText looks for a mix of listed symbols and
 * letters, and the form's Load handler prepares the screen before it starts bwFormLoad.
 */
using System;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        #region Get Register CP/SV

        /// <summary>
        /// Returns the DTStudGroupCode of each uncancelled "CP" group found in the -1 and +1
        /// lookups. Both lookups read c819b6d70f14a0e00c643e365363e63e9. The result is "" when the
        /// student's DTStudStatus is 0 or when nothing matches.
        /// </summary>
        private string getRegisterPKSV(String IDCard, string remark)
        {
            string errtext = "";
            DataTable registerGoodTable = c819b6d70f14a0e00c643e365363e63e9.Copy();
            DataTable studentTable = c819b6d70f14a0e00c643e365363e63e9.Copy();
            // yearTable is copied from the unfiltered studentTable, so the year filter applied
            // below searches all rows.
            DataTable yearTable = studentTable.Copy();

            studentTable.DefaultView.RowFilter = CodeChecker.NecromancerCode() + IDCard + CodeChecker.NecromancerCode();
            studentTable = studentTable.DefaultView.ToTable();

            // At least one row must match the ID card, because Rows[0] is read without checking
            // the count. An empty result throws IndexOutOfRangeException.
            string studGrpCode = AppShared.SafeString(studentTable.Rows[0]["DTStudGrpCode"]);
            int subjPerYear = AppShared.ConvertToInt32(studentTable.Rows[0]["DTSubjPerYear"]);
            int studYear = AppShared.ConvertToInt32(studentTable.Rows[0]["DTStudYear"]);
            int studSemester = AppShared.ConvertToInt32(studentTable.Rows[0]["DTStudSemester"]);

            if (AppShared.ConvertToInt32(studentTable.Rows[0]["DTStudStatus"]) == 0)
            {
                return errtext;
            }

            DataTable groupTable, nextGroupTable;
            // The filter is only set when rows exist. With no rows, ToTable below yields an empty
            // table and the group lookup is skipped.
            if (yearTable.Rows.Count > 0)
            {
                System.Data.DataView dv = yearTable.DefaultView;
                object[] varr = new object[6];
                varr[0] = CodeChecker.NecromancerCode();
                varr[1] = studYear;
                varr[2] = " AND DTStudYear = ";
                varr[3] = subjPerYear - 1;
                varr[4] = " AND DTStudSemester = ";
                varr[5] = studSemester;

                // Example: studYear 3, subjPerYear 2 and studSemester 1 give NecromancerCode() +
                // "3 AND DTStudYear = 1 AND DTStudSemester = 1".
                dv.RowFilter = string.Concat(varr);
            }

            yearTable = yearTable.DefaultView.ToTable();

            if (yearTable.Rows.Count > 0)
            {
                groupTable = registerGoodTable.Copy();
                groupTable = c819b6d70f14a0e00c643e365363e63e9.Copy();
                if (groupTable.Rows.Count > 0)
                {
                    // The group lookup uses the DTStudGroupCode of the first year row only.
                    groupTable.DefaultView.RowFilter = CodeChecker.NecromancerCode() + AppShared.SafeString(yearTable.Rows[0]["DTStudGroupCode"]) + CodeChecker.NecromancerCode();
                }

                groupTable = groupTable.DefaultView.ToTable();

                if (groupTable.Rows.Count > 0)
                {
                    // Only the first group row is tested: DTIsCancel must be 0 and its own
                    // DTStudGrpCode must be "CP".
                    if (AppShared.ConvertToInt32(groupTable.Rows[0]["DTIsCancel"]) == 0)
                    {
                        if (AppShared.SafeString(groupTable.Rows[0]["DTStudGrpCode"]) == "CP")
                        {
                            errtext += errtext == "" ? AppShared.SafeString(groupTable.Rows[0]["DTStudGroupCode"]) : CodeChecker.SoldierCode() + AppShared.SafeString(groupTable.Rows[0]["DTStudGroupCode"]);
                        }
                    }
                }
            }

            // yearTable was replaced by the filtered result, so a fresh copy is needed before the
            // +1 filter.
            yearTable = c819b6d70f14a0e00c643e365363e63e9.Copy();
            if (yearTable.Rows.Count > 0)
            {
                System.Data.DataView dv = yearTable.DefaultView;
                object[] varr = new object[6];
                varr[0] = CodeChecker.NecromancerCode();
                varr[1] = studYear;
                varr[2] = " AND DTStudYear = ";
                // Same filter as the first pass, with subjPerYear + 1 in place of subjPerYear - 1.
                varr[3] = subjPerYear + 1;
                varr[4] = " AND DTStudSemester = ";
                varr[5] = studSemester;

                dv.RowFilter = string.Concat(varr);
            }

            yearTable = yearTable.DefaultView.ToTable();

            if (yearTable.Rows.Count > 0)
            {
                nextGroupTable = registerGoodTable.Copy();
                nextGroupTable = c819b6d70f14a0e00c643e365363e63e9.Copy();
                if (nextGroupTable.Rows.Count > 0)
                {
                    nextGroupTable.DefaultView.RowFilter = CodeChecker.NecromancerCode() + AppShared.SafeString(yearTable.Rows[0]["DTStudGroupCode"]) + CodeChecker.NecromancerCode();
                }

                nextGroupTable = nextGroupTable.DefaultView.ToTable();

                if (nextGroupTable.Rows.Count > 0)
                {
                    if (AppShared.ConvertToInt32(nextGroupTable.Rows[0]["DTIsCancel"]) == 0)
                    {
                        if (AppShared.SafeString(nextGroupTable.Rows[0]["DTStudGrpCode"]) == "CP")
                        {
                            // When the first pass already added a code, this one is added after
                            // SoldierCode().
                            errtext += errtext == "" ? AppShared.SafeString(nextGroupTable.Rows[0]["DTStudGroupCode"]) : CodeChecker.SoldierCode() + AppShared.SafeString(nextGroupTable.Rows[0]["DTStudGroupCode"]);
                        }
                    }
                }
            }
            return errtext;
        }

        /// <summary>
        /// Does the same two lookups as getRegisterPKSV, but the student and year rows come from
        /// registerGoodTable and the group rows from c819b6d70f14a0e00c643e365363e63e9. It tests
        /// the student's own DTStudGrpCode for "CP" and appends errmsg instead of a group code. The
        /// result is therefore "", errmsg, or errmsg + SoldierCode() + errmsg.
        /// </summary>
        private string getRegisterGood(string IDCard, DataTable registerGoodTable, string errmsg)
        {
            string errtext = "";
            DataTable tbGoodTable = c819b6d70f14a0e00c643e365363e63e9.Copy();
            DataTable tbGoodTable2 = registerGoodTable.Copy();
            DataTable tbGoodTable3 = registerGoodTable.Copy();

            tbGoodTable2.DefaultView.RowFilter = CodeChecker.NecromancerCode() + IDCard + CodeChecker.NecromancerCode();
            tbGoodTable2 = tbGoodTable2.DefaultView.ToTable();

            // As in getRegisterPKSV, an ID card with no match in registerGoodTable makes Rows[0]
            // throw.
            string studGrpCode = AppShared.SafeString(tbGoodTable2.Rows[0]["DTStudGrpCode"]);
            int subjPerYear = AppShared.ConvertToInt32(tbGoodTable2.Rows[0]["DTSubjPerYear"]);
            int studYear = AppShared.ConvertToInt32(tbGoodTable2.Rows[0]["DTStudYear"]);
            int studSemester = AppShared.ConvertToInt32(tbGoodTable2.Rows[0]["DTStudSemester"]);

            DataTable tbGoodTable4, tbGoodTable5;
            if (tbGoodTable3.Rows.Count > 0)
            {
                System.Data.DataView dv = tbGoodTable3.DefaultView;
                object[] varr = new object[6];
                varr[0] = CodeChecker.NecromancerCode();
                varr[1] = studYear;
                varr[2] = " AND DTStudYear = ";
                varr[3] = subjPerYear - 1;
                varr[4] = " AND DTStudSemester = ";
                varr[5] = studSemester;

                dv.RowFilter = string.Concat(varr);
            }

            tbGoodTable3 = tbGoodTable3.DefaultView.ToTable();

            if (tbGoodTable3.Rows.Count > 0)
            {
                tbGoodTable4 = tbGoodTable.Copy();
                tbGoodTable4 = c819b6d70f14a0e00c643e365363e63e9.Copy();
                if (tbGoodTable4.Rows.Count > 0)
                {
                    tbGoodTable4.DefaultView.RowFilter = CodeChecker.NecromancerCode() + AppShared.SafeString(tbGoodTable3.Rows[0]["DTStudGroupCode"]) + CodeChecker.NecromancerCode();
                }

                tbGoodTable4 = tbGoodTable4.DefaultView.ToTable();

                // studGrpCode is the looked-up student's group code, not the group row's, so a
                // non-"CP" student never adds errmsg.
                if (tbGoodTable4.Rows.Count > 0 && studGrpCode == "CP")
                {
                    if (AppShared.ConvertToInt32(tbGoodTable4.Rows[0]["DTIsCancel"]) == 0)
                    {
                        errtext += errtext == "" ? errmsg : CodeChecker.SoldierCode() + errmsg;
                    }
                }
            }

            // A new copy of the parameter table resets the filter before the +1 lookup.
            tbGoodTable3 = registerGoodTable.Copy();

            if (tbGoodTable3.Rows.Count > 0)
            {
                System.Data.DataView dv = tbGoodTable3.DefaultView;
                object[] varr = new object[6];
                varr[0] = CodeChecker.NecromancerCode();
                varr[1] = studYear;
                varr[2] = " AND DTStudYear = ";
                varr[3] = subjPerYear + 1;
                varr[4] = " AND DTStudSemester = ";
                varr[5] = studSemester;

                dv.RowFilter = string.Concat(varr);
            }

            tbGoodTable3 = tbGoodTable3.DefaultView.ToTable();

            if (tbGoodTable3.Rows.Count > 0)
            {
                tbGoodTable5 = tbGoodTable.Copy();
                tbGoodTable5 = c819b6d70f14a0e00c643e365363e63e9.Copy();

                if (tbGoodTable5.Rows.Count > 0)
                {
                    tbGoodTable5.DefaultView.RowFilter = CodeChecker.NecromancerCode() + AppShared.SafeString(tbGoodTable3.Rows[0]["DTStudGroupCode"]) + CodeChecker.NecromancerCode();
                }

                tbGoodTable5 = tbGoodTable5.DefaultView.ToTable();

                if (tbGoodTable5.Rows.Count > 0)
                {
                    // Same rule as the first lookup: the student must be "CP" and the first group
                    // row uncancelled.
                    if (studGrpCode == "CP")
                    {
                        if (AppShared.ConvertToInt32(tbGoodTable5.Rows[0]["DTIsCancel"]) == 0)
                        {
                            errtext += errtext == "" ? errmsg : CodeChecker.SoldierCode() + errmsg;
                        }
                    }
                }
            }

            return errtext;
        }
        #endregion
        /// <summary>
        /// Returns false only when the text has at least one listed symbol and one letter, and the
        /// character that completes that pair is the last one. Example: "a!" gives false, "a!b"
        /// returns true at index 2, and "abc" or "" gives true. A null argument throws when Length
        /// is read.
        /// </summary>
        public bool checkValidText(string checktext)
        {
            bool isNumpad = true;
            bool isSymbolStandard = false;
            bool isAlphaBetic = false;

            // Each character becomes a one-character string so that Regex.IsMatch can test it
            // alone.
            string[] arrayText = new string[checktext.Length];

            for (int i = 0; i < checktext.Length; i = i + 1)
            {
                arrayText[i] = checktext.Substring(i, 1);
            }

            // The index moves by 1, so every character is tested in turn.
            for (int i = 0; i < arrayText.Length; i = i + 1)
            {
                // Flags are only updated while one of the two is still unset.
                if (isAlphaBetic == false || isSymbolStandard == false)
                {
                    // A standard symbol sets isSymbolStandard and a letter sets isAlphaBetic.
                    if (System.Text.RegularExpressions.Regex.IsMatch(arrayText[i].ToString(), @"[!#$@^&*_=(){}]"))
                    {
                        isSymbolStandard = true;// has symbol standard
                    }
                    else if (System.Text.RegularExpressions.Regex.IsMatch(arrayText[i].ToString(), @"[A-Za-z]"))
                    {
                        isAlphaBetic = true;
                    }

                }
                else if (isSymbolStandard == true)
                {
                    // A character read after both flags are set ends the method early with true.
                    if (isAlphaBetic == true)
                    {
                        isNumpad = true;
                        return isNumpad;
                    }
                }
            }

            // This is reached with both flags set only when the last character set the second
            // flag.
            if (isSymbolStandard == true)
            {
                if (isAlphaBetic == true)
                {
                    isNumpad = false;
                }
            }
            return isNumpad;
        }

        /// <summary>
        /// Sets the colours, the current date and the journey and report lists, forces a password
        /// change when one is due, and starts the background load last in every case.
        /// </summary>
        private void ITSBooking_Load(object sender, EventArgs e)
        {
            getBookingTextColor();
            // The date part of the server time is stored before the journey-date columns and
            // bookings are filled.
            dtCurrentDate = AppShared.GetServerDateTime.Date;
            AddJourneyDateSelectionColumns();
            FillJourneyDateBooking();
            FillDropDownReports();

            if (AppShared.ConvertToBoolean(SyteVel.OS_IsChangePassword))
            {
                if (AppShared.passwordChangeDate != "")
                {
                    // DateTime.Parse throws FormatException if the stored date text cannot be
                    // parsed, which stops the rest of Load, including bwFormLoad.
                    if (DateTime.Parse(AppShared.passwordChangeDate) <= AppShared.GetServerDateTime)
                    {
                        // The three password boxes are cleared and the first one gets focus so a
                        // new password can be typed.
                        SetAccountVisible(true, false);
                        c10078810fadab06cffe8afad1fa67868.Visible = true;
                        caf3ab4aa9591804d3972757f51bf9e99.Text = "";
                        c99a50a3e9858635890b1dcf3408c9bbc.Text = "";
                        cfac4ee4b0048bc644b9a7248463ff00a.Text = "";
                        caf3ab4aa9591804d3972757f51bf9e99.Focus();


                    }
                }
            }
            // RunWorkerAsync runs the worker's DoWork off the UI thread. It throws
            // InvalidOperationException if the worker is already busy.
            bwFormLoad.RunWorkerAsync();
        }
    }
}
