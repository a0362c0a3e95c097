/*
 * Repaints the seat buttons on the booking chart panel from a table of booked-seat rows, then
 * recomputes the total, booked, vacant and occupancy labels. It first resolves the main
 * arrangement ID and calls BusArrangement. It reads the SS_IsSequenceStartOneOne flag for the
 * selected route time and loads the active per-seat visibility rows for the arrangement, either
 * from decrypted XML or from the in-memory ITSDatabase copy. Next it fills the shared aBase* and
 * aOccupiedFontColores arrays and narrows the input to BusSeatColor=0 rows. It then walks every
 * Button in pnl_MainSHow: each seat is reset, hidden or disabled by the arrangement rows, then
 * coloured, captioned and tagged from its matching booking rows. Counters and labels are written
 * last, followed by ApplayFontStyle and BlinkMFsheat on the narrowed table.
 */
using TelsaRio.DataBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the chart state from paraDtApplyColor, whose rows are keyed by the Caption
        /// column, which must equal a seat button's text. Besides the controls, it writes the form
        /// fields isMainSeat, objArrangement.MainArragementID, iaOccupapied, iVacant, bSuccess, the
        /// aBase* arrays and the iSR, iAgt, iShare and iFixedOccupied counters. Those four counters
        /// are only incremented here, never reset.
        /// </summary>
        protected void ApplyColorCodeWithArrangement(DataTable paraDtApplyColor)
        {
            // Any exception in the main body is logged with the "frm_BookingChart_2" prefix, and
            // the label updates after the failing point are skipped. BlinkMFsheat still runs
            // afterwards because it sits outside this try.
            try
            {
                // With an empty input table, MainArragementID keeps whatever value it already had,
                // and that value drives the arrangement lookup below.
                if (paraDtApplyColor.Rows.Count > 0)
                {
                    // Only the first row is consulted. A BookTicketID of 0 or less leaves
                    // isMainSeat false and the existing arrangement ID untouched.
                    isMainSeat = AppShared.ConvertToInt32(paraDtApplyColor.Rows[0]["BookTicketID"]) > 0;
                    if (isMainSeat)
                    {
                        objArrangement.MainArragementID = AppShared.ConvertToInt32(paraDtApplyColor.Rows[0]["BookTicketID"]);
                    }

                    // Asks BusArrangement for the BOOK chart using the current route, the chair
                    // capacity and the resolved main arrangement ID.
                    DataTable tempArrangement = BusArrangement(_bRouteID, _iChairCapacity, objArrangement.MainArragementID, AppShared.ChartType.BOOK);
                }
                DataTable dtTemp = new DataTable();
                // Works on a copy, so the row filter below does not change the view of the shared
                // dtRouteTimeCount table.
                dtTemp = dtRouteTimeCount.Copy();
                if (dtTemp.Rows.Count > 0)
                {
                    // Keeps only the row for the route time count currently selected in
                    // cmb_RouteTimeCount.
                    dtTemp.DefaultView.RowFilter = "iRouteTimeCount=" + AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                    dtTemp = dtTemp.DefaultView.ToTable();
                }
                bool bIsSequenceStartOneOne = false;
                // If no row matches the selected route time, the flag stays false and the
                // ChartSeatBackColor branch is used for every seat.
                if (dtTemp.Rows.Count > 0)
                {
                    // This flag chooses between AppShared.ChartSeatBackColor and
                    // SyteVel.ChartStopBookingColor as the reset colour for all buttons. It also
                    // affects vacancy counting, because vacancy is judged by comparing against
                    // ChartSeatBackColor.
                    bIsSequenceStartOneOne = AppShared.ConvertToBoolean(dtTemp.Rows[0]["SS_IsSequenceStartOneOne"]);
                }

                // Holds the per-seat rows (sSeatNo, iVisible) of the active arrangement. If no
                // dataset table is found it stays empty, and every seat lookup below then finds
                // nothing.
                DataTable dtMultipleLowerChairSetting = new DataTable();

                DataSet dsBusArangement = new DataSet();
                // When XmlSourceMemory is false the arrangement table is read through
                // AppShared.Decrypt_ReadXml. Otherwise a copy of the cached
                // ITSDatabase.ds_BusArrangement is used, so the filters below never touch the
                // cache.
                if (AppShared.XmlSourceMemory == false)
                {
                    dsBusArangement = AppShared.Decrypt_ReadXml(ITSDatabase.const_Table_BusArrangement);
                }
                else
                {
                    dsBusArangement = ITSDatabase.ds_BusArrangement.Copy();
                }

                if (dsBusArangement.Tables.Count > 0)
                {
                    dtMultipleLowerChairSetting = dsBusArangement.Tables[0].Copy();
                    if (dtMultipleLowerChairSetting.Rows.Count > 0)
                    {
                        // Keeps only active rows belonging to the main arrangement resolved above,
                        // so a stale MainArragementID yields the rows of that older arrangement.
                        dtMultipleLowerChairSetting.DefaultView.RowFilter = "bActive=1 and iMainArrangeID=" + AppShared.SafeString(objArrangement.MainArragementID);
                        dtMultipleLowerChairSetting = dtMultipleLowerChairSetting.DefaultView.ToTable();
                    }
                }
                // Processes pending window messages so the form stays responsive before the long
                // button loop starts.
                Application.DoEvents();
                Acc_MultipleChairColor(false);
                System.Windows.Forms.Control.ControlCollection ctrls = this.pnl_MainSHow.Controls;

                // Receives the input before the BusSeatColor=0 filter is applied further down, so
                // it sees every row.
                UpdateTotalChairSoldStatus(paraDtApplyColor);

                // The counters are zeroed on each call; the booked count is recomputed from the
                // filtered rows below.
                iaOccupapied = 0;
                iVacant = 0;
                DataTable dtChairCaption = new DataTable();
                DataTable dtChairColorCaption = new DataTable();

                // The arrays are cleared first, so an empty input or a failure in the block below
                // leaves them null rather than holding data from the previous call.
                aBaseColor = null;
                aBaseFontName = null;
                aBaseFontSize = null;
                aOccupiedFontColores = null;
                aBaseFontStyle = null;

                // Errors while building the base-colour arrays are logged with the
                // "frm_BookingChart_1" prefix, and the seat colouring continues regardless.
                try
                {
                    if (paraDtApplyColor.Rows.Count > 0)
                    {
                        DataTable dtBaseColor = paraDtApplyColor.Copy();
                        if (dtBaseColor.Rows.Count > 0)
                        {
                            // Only rows whose iColorOrder is 1, 2 or 3 feed the base-colour
                            // arrays.
                            dtBaseColor.DefaultView.RowFilter = "iColorOrder in (1,2,3)";
                            dtBaseColor = dtBaseColor.DefaultView.ToTable();
                        }

                        if (dtBaseColor.Rows.Count > 0)
                        {
                            // The arrays are sized to the filtered row count. They stay null when
                            // no row qualifies, in which case the loop below does not run.
                            aBaseColor = new string[dtBaseColor.Rows.Count];
                            aBaseFontName = new string[dtBaseColor.Rows.Count];
                            aBaseFontSize = new string[dtBaseColor.Rows.Count];
                            aBaseFontStyle = new string[dtBaseColor.Rows.Count];
                        }

                        // Each array slot index matches the row index. A row whose Color1 already
                        // appears earlier leaves its slot null, so Color1 values A, B, A produce
                        // aBaseColor {A, B, null}.
                        for (int iIndex = 0; iIndex < dtBaseColor.Rows.Count; iIndex++)
                        {
                            bool IsColorExist = false;
                            string sColorCode = "";
                            string sFontstyle = "";
                            sColorCode = sColorCode + ";" + AppShared.SafeString(dtBaseColor.Rows[iIndex]["ClrPass"]);
                            sColorCode = sColorCode + ";" + AppShared.SafeString(dtBaseColor.Rows[iIndex]["ClrName"]);
                            sColorCode = sColorCode + ";" + AppShared.SafeString(dtBaseColor.Rows[iIndex]["Color1"]);
                            sFontstyle = sFontstyle + ";" + AppShared.SafeString(dtBaseColor.Rows[iIndex]["sFontstyle"]);
                            sFontstyle = sFontstyle + ";" + AppShared.SafeString(dtBaseColor.Rows[iIndex]["iFontSize"]);

                            // Scans the slots filled so far; null slots never equal the SafeString
                            // result, so only earlier real colours count as duplicates.
                            foreach (string sItem in aBaseColor)
                            {
                                if (AppShared.SafeString(dtBaseColor.Rows[iIndex]["Color1"]) == sItem)
                                {
                                    IsColorExist = true;
                                    break;
                                }
                            }
                            if (IsColorExist == false)
                            {
                                // The slots are filled as the code assigns them: aBaseFontName
                                // receives sSeatFontSize and aBaseFontSize receives the combined
                                // ";ClrPass;ClrName;Color1" string.
                                aBaseColor[iIndex] = AppShared.SafeString(dtBaseColor.Rows[iIndex]["Color1"]);
                                aBaseFontName[iIndex] = AppShared.SafeString(dtBaseColor.Rows[iIndex]["sSeatFontSize"]);
                                aBaseFontSize[iIndex] = sColorCode;
                                aBaseFontStyle[iIndex] = sFontstyle;
                            }
                        }
                        // aOccupiedFontColores is only rebuilt when the input has an iOrdering
                        // column; otherwise it stays null from the reset above.
                        if (paraDtApplyColor.Columns.Contains("iOrdering"))
                        {
                            DataTable dtOccupiedColor = paraDtApplyColor.Copy();
                            if (dtOccupiedColor.Rows.Count > 0)
                            {
                                dtOccupiedColor.DefaultView.RowFilter = "iOrdering in (3)";
                                // ToTable(false, "Color1") keeps just that column without removing
                                // duplicates, so one entry is produced per iOrdering=3 row, in row
                                // order.
                                dtOccupiedColor = dtOccupiedColor.DefaultView.ToTable(false, "Color1");
                            }

                            if (dtOccupiedColor.Rows.Count > 0)
                            {
                                aOccupiedFontColores = new string[dtOccupiedColor.Rows.Count];
                            }

                            for (int iIndex = 0; iIndex < dtOccupiedColor.Rows.Count; iIndex++)
                            {
                                aOccupiedFontColores[iIndex] = AppShared.SafeString(dtOccupiedColor.Rows[iIndex]["Color1"]);
                            }
                        }
                    }
                }
                catch (Exception expBase)
                {
                    AppShared.SetErrorLog("frm_BookingChart_1:" + expBase.ToString());
                }
                // Setting RowFilter on the argument's DefaultView also changes that view on the
                // caller's table. The local variable then points to a filtered copy, which every
                // later step and BlinkMFsheat receive.
                if (paraDtApplyColor.Rows.Count > 0)
                {
                    paraDtApplyColor.DefaultView.RowFilter = "BusSeatColor=0";
                    paraDtApplyColor = paraDtApplyColor.DefaultView.ToTable();
                }

                // Two independent copies are taken so the two filters below do not interfere with
                // each other.
                dtChairCaption = paraDtApplyColor.Copy();
                dtChairColorCaption = paraDtApplyColor.Copy();

                if (dtChairCaption.Rows.Count > 0)
                {
                    // Rows with iOrdering above 1 are subtracted from the booked count. For
                    // example, 40 rows with 6 such rows give iaOccupapied = 34.
                    dtChairCaption.DefaultView.RowFilter = "iOrdering > 1";
                    dtChairCaption = dtChairCaption.DefaultView.ToTable();
                }
                // With this company setting on, the subtraction uses iCountOccupancy=1 rows
                // instead. For example, 40 rows with 10 flagged give 30 booked.
                if(ITSCompanySetting.OS_IsAllowOccupancyOnlyBookingSeat)
                {
                    if (dtChairColorCaption.Rows.Count > 0)
                    {
                        dtChairColorCaption.DefaultView.RowFilter = "iCountOccupancy=1";

                        dtChairColorCaption = dtChairColorCaption.DefaultView.ToTable();
                    }
                    iaOccupapied = paraDtApplyColor.Rows.Count - dtChairColorCaption.Rows.Count;
                }
                else
                {
                    iaOccupapied = paraDtApplyColor.Rows.Count - dtChairCaption.Rows.Count;
                }
                dtChairCaption.Dispose();
                dtChairColorCaption.Dispose();

                iVacant = 0;

                // Only direct children of pnl_MainSHow are visited, and only Buttons among them
                // are processed; nested controls are not reached.
                foreach (Control ctrl in ctrls)
                {
                    if (ctrl is System.Windows.Forms.Button)
                    {
                        // The first colour pass depends on Enabled and Visible. Disabled buttons
                        // are recoloured only when their Tag still reads "SEAT" from before this
                        // pass.
                        if (!bIsSequenceStartOneOne)
                        {
                            if (ctrl.Enabled == true && ctrl.Visible == true)
                            {
                                ctrl.BackColor = AppShared.ChartSeatBackColor;
                                ctrl.ForeColor = System.Drawing.Color.Black;
                            }
                            else if (ctrl.Enabled == false)
                            {
                                if (AppShared.SafeString(ctrl.Tag) == "SEAT")
                                {
                                    ctrl.BackColor = AppShared.ReserveSeatBackColor;
                                    ctrl.ForeColor = System.Drawing.Color.Black;
                                }
                            }
                        }
                        else
                        {
                            if (ctrl.Enabled == true && ctrl.Visible == true)
                            {
                                ctrl.BackColor = SyteVel.ChartStopBookingColor;
                                ctrl.ForeColor = System.Drawing.Color.Black;
                            }
                            else if (ctrl.Enabled == false)
                            {
                                if (AppShared.SafeString(ctrl.Tag) == "SEAT")
                                {
                                    ctrl.BackColor = SyteVel.ChartStopBookingColor;
                                    ctrl.ForeColor = System.Drawing.Color.Black;
                                }
                            }
                        }
                        // Clearing Tag here means the ticket numbers appended further down start
                        // fresh on each call. The "SEAT" check above must run before this line.
                        ctrl.Tag = "";
                        // The text passes through AppShared.CleanSeat before it is used as the
                        // seat key in every filter below.
                        ctrl.Text = AppShared.CleanSeat(ctrl.Text);
                        // This sets the back colour again for every button whatever its Enabled or
                        // Visible state, so the colour chosen in the branches above is replaced.
                        // Only the ForeColor from those branches remains.
                        if (!bIsSequenceStartOneOne)
                        {
                            ctrl.BackColor = AppShared.ChartSeatBackColor;
                        }
                        else
                        {
                            ctrl.BackColor = SyteVel.ChartStopBookingColor;
                        }

                        // Looks the seat up in the active arrangement rows by its cleaned text.
                        // With no arrangement rows, the button keeps the state set above.
                        DataTable dtSeatNo = dtMultipleLowerChairSetting.Copy();
                        if (dtSeatNo.Rows.Count > 0)
                        {
                            dtSeatNo.DefaultView.RowFilter = "sSeatNo=" + "'" + (ctrl as Button).Text + "'";
                            dtSeatNo = dtSeatNo.DefaultView.ToTable();
                        }
                        if (dtSeatNo.Rows.Count > 0)
                        {
                            // iVisible "0" hides the seat, "2" disables it with a white back
                            // colour and blank text, and "1" disables it with the reserve colour.
                            // Any other value leaves the button unchanged.
                            if (AppShared.SafeString(dtSeatNo.Rows[0]["iVisible"]) == "0")
                            {
                                (ctrl as Button).Visible = false;
                            }

                            if (AppShared.SafeString(dtSeatNo.Rows[0]["iVisible"]) == "2")
                            {
                                (ctrl as Button).Enabled = false;
                                (ctrl as Button).BackColor = System.Drawing.Color.White;
                                (ctrl as Button).Text = "";

                            }

                            if (AppShared.SafeString(dtSeatNo.Rows[0]["iVisible"]) == "1")
                            {
                                (ctrl as Button).Enabled = false;
                                (ctrl as Button).BackColor = AppShared.ReserveSeatBackColor;
                            }
                        }

                        string sSeatCaption = ctrl.Text;

                        // Collects every booking row whose Caption equals the button's current
                        // text; a blanked seat from iVisible "2" matches only empty captions.
                        DataTable dtMultiCaption = paraDtApplyColor.Copy();

                        if (dtMultiCaption.Rows.Count > 0)
                        {
                            dtMultiCaption.DefaultView.RowFilter = "Caption=" + "'" + sSeatCaption + "'";
                            dtMultiCaption = dtMultiCaption.DefaultView.ToTable();
                        }
                        // dtMultiCaptionRow is the working table used to pick among several
                        // booking rows that share this caption.
                        DataTable dtMultiCaptionRow = dtMultiCaption.Copy();

                        dtMultiCaptionRow = dtMultiCaption.Copy();
                        if (dtMultiCaptionRow.Rows.Count > 0)
                        {
                            // Sorting by iRowCounter in descending order makes the loop below try
                            // the highest row counter first.
                            dtMultiCaptionRow.DefaultView.Sort = "iRowCounter desc";
                            dtMultiCaptionRow = dtMultiCaptionRow.DefaultView.ToTable();
                        }
                        int iGetRowMax = 0;
                        if (dtMultiCaptionRow.Rows.Count > 0)
                        {
                            iGetRowMax = AppShared.ConvertToInt32(dtMultiCaptionRow.Rows[0]["iTotRowCounter"]);
                        }
                        // The foreach enumerates the sorted table captured at its start, even
                        // though the variable is reassigned inside the loop.
                        foreach (DataRow drCp in dtMultiCaptionRow.Rows)
                        {
                            string sCaption = AppShared.SafeString(drCp["Caption"]);
                            string sLastCaption = AppShared.SafeString(drCp["LastCaption"]);
                            // ModifiedCaption holds ';'-separated tokens; these are compared
                            // against the tokens of another row with the same Caption and
                            // LastCaption.
                            string[] aModified = AppShared.SafeString(drCp["ModifiedCaption"]).Split(';');
                            // iGetRowMax becomes this row's own iRowCounter, which the filter
                            // below uses to exclude this row.
                            iGetRowMax = AppShared.ConvertToInt32(drCp["iRowCounter"]);
                            if (iGetRowMax > AppShared.ConvertToInt32(drCp["iRowCounter"]))
                            {
                                iGetRowMax = AppShared.ConvertToInt32(drCp["iRowCounter"]);
                            }
                            string[] aCurrCaption = new string[1];
                            aCurrCaption[0] = "";
                            dtMultiCaptionRow = dtMultiCaption.Copy();
                            if (dtMultiCaptionRow.Rows.Count > 0)
                            {
                                // Finds the other rows that share Caption and LastCaption but have
                                // a different iRowCounter. Only the first of them supplies
                                // aCurrCaption.
                                dtMultiCaptionRow.DefaultView.RowFilter = "Caption='" + sCaption + "' and LastCaption='" + sLastCaption + "' and iRowCounter<>" + iGetRowMax;
                                dtMultiCaptionRow = dtMultiCaptionRow.DefaultView.ToTable();
                            }
                            if (dtMultiCaptionRow.Rows.Count > 0)
                            {
                                aCurrCaption = AppShared.SafeString(dtMultiCaptionRow.Rows[0]["ModifiedCaption"]).Split(';');
                            }

                            bool bIsModifiedMatch = false;
                            // A match needs one token equal in both lists, ignoring case, with
                            // neither token empty. For example, "A1;b2" and "B2" match on b2.
                            foreach (string sModified in aModified)
                            {
                                foreach (string sSplitCaption in aCurrCaption)
                                {
                                    if (sModified.ToUpper() == sSplitCaption.ToUpper())
                                    {
                                        if (sModified != "" && sSplitCaption != "")
                                        {
                                            bIsModifiedMatch = true;
                                            break;
                                        }
                                    }
                                }
                                if (bIsModifiedMatch)
                                {
                                    break;
                                }
                            }

                            // On the first match, the booking rows for this seat are narrowed to
                            // those with the current iRowCounter and the search stops. Without a
                            // match, every caption row is kept.
                            if (bIsModifiedMatch)
                            {
                                dtMultiCaption = dtMultiCaption.DefaultView.ToTable();
                                if (dtMultiCaption.Rows.Count == 0)
                                {
                                    break;
                                }
                                dtMultiCaption.DefaultView.RowFilter = "Caption='" + (ctrl as Button).Text + "' and iRowCounter=" + iGetRowMax;
                                dtMultiCaption = dtMultiCaption.DefaultView.ToTable();
                                break;
                            }
                        }

                        // Rows are applied in iDepSeqAgent order, and each row overwrites the
                        // colours set by the one before, so the last row in that order decides the
                        // final BackColor and ForeColor.
                        dtMultiCaption.DefaultView.Sort = "iDepSeqAgent";
                        dtMultiCaption = dtMultiCaption.DefaultView.ToTable();

                        for (int iRow = 0; iRow < dtMultiCaption.Rows.Count; iRow++)
                        {
                            sSeatCaption = AppShared.SafeString(dtMultiCaption.Rows[iRow]["Caption"]);

                            // dtCaption is used only as the fallback source for the font-size
                            // value in the loop below.
                            DataTable dtCaption = paraDtApplyColor.Copy();
                            if (dtCaption.Rows.Count > 0)
                            {
                                dtCaption.DefaultView.RowFilter = "Caption=" + "'" + sSeatCaption + "'";
                                dtCaption = dtCaption.DefaultView.ToTable();
                            }


                            // Values are taken per row, but the caption suffix logic further down
                            // reads iOrdering from row 0 of the same table.
                            string sChairColor = AppShared.SafeString(dtMultiCaption.Rows[iRow]["sColor"]);
                            int iColorOrder = AppShared.ConvertToInt32(dtMultiCaption.Rows[iRow]["iOrdering"]);
                            string sChairFx = AppShared.SafeString(dtMultiCaption.Rows[iRow]["sFontStyle"]);
                            string sColorCode = AppShared.SafeString(dtMultiCaption.Rows[iRow]["sColorCode"]);
                            int iBookTicketID = AppShared.ConvertToInt32(dtMultiCaption.Rows[iRow]["iBookTicketID"]);
                            int iAgentType = AppShared.ConvertToInt32(dtMultiCaption.Rows[iRow]["iAgentType"]);
                            AppShared.BookingType iBookType = (AppShared.BookingType)AppShared.ConvertToInt32(dtMultiCaption.Rows[iRow]["iBookType"]);

                            int iFindRow = 0;
                            // When sFontStyle is "0", sSeatFontSize is read from this caption's
                            // rows until a value other than "0" appears. For example, the values
                            // "0" then "" end with sChairFx = "". If every value is "0" or there
                            // are no rows, it stays "0".
                            while ((iFindRow < dtCaption.Rows.Count) && (sChairFx == "0"))
                            {
                                sChairFx = AppShared.SafeString(dtCaption.Rows[iFindRow]["sSeatFontSize"]);
                                if (sChairFx == "")
                                {
                                    break;
                                }
                                iFindRow++;
                            }

                            // Rows with an empty sColor change nothing on the button, so the
                            // button keeps the reset colour and caption from earlier in the pass.
                            if (sChairColor != "")
                            {
                                System.Drawing.ColorConverter colConv = new System.Drawing.ColorConverter();
                                Color cCol = new Color();
                                cCol = ITSGeneral.Hexa_ColorCode(sChairColor);
                                (ctrl as Button).BackColor = cCol;

                                if (cCol == ConfirmedBlacklistColor)
                                {
                                    (ctrl as Button).ForeColor = System.Drawing.Color.Crimson;

                                    if (dtMultiCaption.Columns.Contains("sColor"))
                                    {
                                        if (AppShared.ConvertToInt32(dtMultiCaption.Rows[iRow]["iConfPriority"]) > 0)
                                        {

                                            (ctrl as Button).AccessibleDescription = AppShared.ConvertToInt32(dtMultiCaption.Rows[iRow]["iConfPriority"]).ToString();
                                        }
                                    }

                                }
                                if (cCol == UnconfirmedBlacklistColor)
                                {
                                    (ctrl as Button).ForeColor = System.Drawing.Color.Crimson;

                                    if (dtMultiCaption.Columns.Contains("sColor"))
                                    {
                                        if (AppShared.ConvertToInt32(dtMultiCaption.Rows[iRow]["iConfPriority"]) > 0)
                                        {

                                            (ctrl as Button).AccessibleDescription = AppShared.ConvertToInt32(dtMultiCaption.Rows[iRow]["iConfPriority"]).ToString();
                                        }
                                    }
                                }

                                string sAccNameDisplay = AppShared.SafeString(dtMultiCaption.Rows[iRow]["Passenger"]).ToString();

                                // The font is reset to 7-point regular before each row. Some
                                // branches below enlarge it, for example to 10 point in the
                                // half-colour path.
                                ctrl.Font = new Font("microsoft sans serif", 7, FontStyle.Regular);

                                // Each booking type reads its text colour from a fixed slot of
                                // BookingChartTextColor, and every branch checks the array length
                                // first. CANCEL and Open both use index 10, while RESERVE and
                                // INFORMEDONBOARD both use index 9.
                                if (AppShared.BookingChartTextColor != null)
                                {
                                    if (iBookType == AppShared.BookingType.CONFIRMED)

                                    {
                                        if (AppShared.BookingChartTextColor.Length >= 1)
                                        {
                                            (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[0]);
                                        }
                                    }
                                    else if (iBookType == AppShared.BookingType.Waiting)
                                    {
                                        if (AppShared.BookingChartTextColor.Length >= 2)
                                        {
                                            (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[1]);
                                        }
                                    }
                                    else if (iBookType == AppShared.BookingType.SHARESEAT || iBookType == AppShared.BookingType.TEMPORARYOCCUPIED)
                                    {
                                        if (iAgentType == (int)AppShared.AgentType.HO)
                                        {
                                            if (AppShared.BookingChartTextColor.Length >= 3)
                                            {
                                                (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[2]);
                                            }
                                        }
                                        else if (iAgentType == (int)AppShared.AgentType.SHOWROOM)
                                        {
                                            if (AppShared.BookingChartTextColor.Length >= 4)
                                            {
                                                (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[3]);
                                                iSR++;
                                            }
                                        }
                                        else if (iAgentType == (int)AppShared.AgentType.Agent)
                                        {
                                            if (AppShared.BookingChartTextColor.Length >= 5)
                                            {
                                                (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[4]);
                                                iAgt++;
                                            }
                                        }
                                        else if (iAgentType == (int)AppShared.AgentType.USER)
                                        {
                                            // The USER branch needs more than six entries and uses
                                            // index 6 for both SHARESEAT and TEMPORARYOCCUPIED.
                                            // Every other type that reaches this point counts
                                            // toward iFixedOccupied.
                                            if (AppShared.BookingChartTextColor.Length > 6)
                                            {
                                                if (iBookType == AppShared.BookingType.SHARESEAT)
                                                    (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[6]);
                                                else
                                                    if (iBookType == AppShared.BookingType.TEMPORARYOCCUPIED)

                                                    (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[6]);

                                                if (iBookType == AppShared.BookingType.SHARESEAT)
                                                {
                                                    iShare++;
                                                }
                                                else
                                                {
                                                    iFixedOccupied++;
                                                }
                                            }
                                        }
                                    }
                                    else if (iBookType == AppShared.BookingType.CANCEL)
                                    {
                                        if (AppShared.BookingChartTextColor.Length >= 11)
                                        {
                                            (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[10]);
                                        }
                                    }

                                    else if (iBookType == AppShared.BookingType.EXPIRE_WAITING)
                                    {
                                        if (AppShared.BookingChartTextColor.Length >= 9)
                                        {
                                            (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[8]);
                                        }
                                    }
                                    else if (iBookType == AppShared.BookingType.RESERVE)
                                    {
                                        if (AppShared.BookingChartTextColor.Length >= 10)
                                        {
                                            (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[9]);
                                        }
                                    }
                                    else if (iBookType == AppShared.BookingType.Open)
                                    {
                                        if (AppShared.BookingChartTextColor.Length >= 11)
                                        {
                                            (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[10]);
                                        }
                                    }
                                    else if (iBookType == AppShared.BookingType.INFORMEDLOAD)
                                    {
                                        if (AppShared.BookingChartTextColor.Length >= 8)
                                        {
                                            (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[7]);
                                        }
                                    }
                                    else if (iBookType == AppShared.BookingType.INFORMEDONBOARD)
                                    {
                                        if (AppShared.BookingChartTextColor.Length >= 10)
                                        {
                                            (ctrl as Button).ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[9]);
                                        }
                                    }
                                }

                                // The suffixes stack. For example, a non-empty sColorCode with
                                // row-0 iOrdering 2, more than one row and OS_IsDisplayPlusSign on
                                // gives "A1 (+) (+)".
                                string sCaptionDisplay = sSeatCaption;
                                if (dtMultiCaption != null)
                                {
                                    if (dtMultiCaption.Rows.Count > 0)
                                    {
                                        int bDisplay = AppShared.ConvertToInt32(dtMultiCaption.Rows[0]["iOrdering"]);
                                        if (!string.IsNullOrEmpty(sColorCode) && bDisplay > 1)
                                        {
                                            sCaptionDisplay = sCaptionDisplay + " (+)";
                                        }

                                        if (dtMultiCaption.Rows.Count > 1 && bDisplay > 1)
                                        {
                                            if (ITSCompanySetting.OS_IsDisplayPlusSign)
                                                sCaptionDisplay = sCaptionDisplay + " (+)";

                                        }
                                        if (ITSCompanySetting.OS_IsDisplayRightSign)
                                        {
                                            // Field<int> requires iConfirmStatus to be stored as
                                            // int. Any row with the value 0 appends " (R)";
                                            // otherwise " (C)" is appended.
                                            System.Collections.Generic.List<DataRow> rows = dtMultiCaption.AsEnumerable().Where(t => t.Field<string>("Caption") == sSeatCaption).ToList();
                                            var eachCaptionCount = rows.Count(t => t.Field<int>("iConfirmStatus") == 0);
                                            if (eachCaptionCount > 0)
                                            {
                                                sCaptionDisplay = sCaptionDisplay + " (R)";
                                            }
                                            else if (eachCaptionCount == 0)
                                            {
                                                sCaptionDisplay = sCaptionDisplay + " (C)";
                                            }
                                        }
                                    }
                                }

                                // A ticket number of "0" means no ticket. Others are appended to
                                // Tag separated by commas; for example, rows 101 then 102 leave
                                // Tag "101,102".
                                string temp = AppShared.SafeString(dtMultiCaption.Rows[iRow]["TicketNo"]);

                                if (AppShared.SafeString((ctrl as Button).Tag) != "")
                                {
                                    if ((temp).ToString() != "0")
                                        temp = "," + temp;
                                }

                                (ctrl as Button).Tag = (ctrl as Button).Tag + ((temp).ToString() == "0" ? "" : temp);

                                // Colour-order-1 rows that are not cancelled are handled here. An
                                // empty sChairFx combined with a configured FemaleSeatHalfColor
                                // switches the button to the custom button1_Paint drawing; without
                                // that colour the caption gets " (FB)". A non-empty sChairFx adds
                                // " (C)".
                                if (iColorOrder == 1 && iBookType != AppShared.BookingType.CANCEL)
                                {
                                    if (sChairFx == "")
                                    {
                                        if (ITSCompanySetting.FemaleSeatHalfColor != "")
                                        {
                                            FL = ConvertStringToColor("(M)");
                                            Sl = ConvertStringToColor(ITSCompanySetting.FemaleSeatHalfColor);

                                            // DaynamicWith and DaynmicHight keep the size of the
                                            // last button processed, since they are form fields
                                            // shared across all seats.
                                            DaynamicWith = (ctrl as Button).Width;
                                            DaynmicHight = (ctrl as Button).Height;

                                            int intlabel = (ctrl as Button).Width;
                                            // AccessibleDescription receives
                                            // "first,second,X<width>". For example, height 35
                                            // gives 15,25, but width 40 then overrides this to
                                            // 50,60, so the result is "50,60,X40". This overwrites
                                            // any priority stored by the blacklist branch above.
                                            if ((ctrl as Button).Height > 30)
                                            {
                                                FC_Height_Chair = 15;
                                                SC_Height_Chair = 25;

                                                (ctrl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + ",X" + intlabel;
                                            }
                                            else
                                            {
                                                FC_Height_Chair = 8;
                                                SC_Height_Chair = 17;

                                                (ctrl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + ",X" + intlabel;

                                            }

                                            if ((ctrl as Button).Width > 30)
                                            {
                                                FC_Height_Chair = 50;
                                                SC_Height_Chair = 60;

                                                (ctrl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + ",X" + intlabel;

                                                (ctrl as Button).Padding = new System.Windows.Forms.Padding(0, 0, 40, 35);
                                            }

                                            (ctrl as Button).FlatAppearance.BorderColor = System.Drawing.Color.Red;
                                            (ctrl as Button).Paint += new System.Windows.Forms.PaintEventHandler(button1_Paint);
                                            (ctrl as Button).Padding = new System.Windows.Forms.Padding(0, 0, 40, 35);
                                        }
                                        else
                                        {
                                            sCaptionDisplay = sCaptionDisplay + " (FB)";
                                        }
                                    }
                                    else
                                    {
                                        sCaptionDisplay = sCaptionDisplay + " (C)";
                                    }
                                    (ctrl as Button).Font = new Font("microsoft sans serif", 7, FontStyle.Regular);
                                }
                                else if (sChairFx == "")
                                {
                                    if (ITSCompanySetting.FemaleSeatHalfColor != "")
                                    {
                                        FL = ConvertStringToColor("(M)");
                                        Sl = ConvertStringToColor(ITSCompanySetting.FemaleSeatHalfColor);
                                        DaynamicWith = (ctrl as Button).Width;
                                        DaynmicHight = (ctrl as Button).Height;
                                        int intlabel = (ctrl as Button).Width;
                                        if ((ctrl as Button).Height > 30)
                                        {
                                            FC_Height_Chair = 15;
                                            SC_Height_Chair = 25;
                                            (ctrl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + ",X" + intlabel;
                                        }
                                        else
                                        {
                                            FC_Height_Chair = 8;
                                            SC_Height_Chair = 17;
                                            (ctrl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + ",X" + intlabel;
                                        }
                                        if ((ctrl as Button).Width > 30)
                                        {
                                            FC_Height_Chair = 50;
                                            SC_Height_Chair = 60;
                                            (ctrl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + ",X" + intlabel;
                                            (ctrl as Button).Padding = new System.Windows.Forms.Padding(0, 0, 40, 35);
                                        }
                                        (ctrl as Button).FlatAppearance.BorderColor = System.Drawing.Color.Red;
                                        (ctrl as Button).Paint += new System.Windows.Forms.PaintEventHandler(button1_Paint);
                                        (ctrl as Button).Padding = new System.Windows.Forms.Padding(0, 0, 40, 35);
                                        (ctrl as Button).Font = new Font("microsoft sans serif", 10, FontStyle.Regular);
                                    }
                                    else
                                    {
                                        sCaptionDisplay = sCaptionDisplay + " (FS)";
                                    }
                                }

                                // A seat with a ticket may show the passenger on a second line
                                // when fares are displayed. In half-colour mode the passenger goes
                                // into AccessibleName instead. An sChairFx other than "" or "0"
                                // leaves the text as it was.
                                if (temp.ToString() != "0")
                                {
                                    if (ITSCompanySetting.OS_DisplayBookSeatFareOnChart)
                                    {
                                        if (sChairFx == "")
                                        {
                                            if (ITSCompanySetting.FemaleSeatHalfColor != "")
                                            {
                                                (ctrl as Button).AccessibleName = sAccNameDisplay;
                                            }
                                            else
                                            {
                                                (ctrl as Button).Text = sCaptionDisplay + "\r\n" + sAccNameDisplay;
                                            }

                                        }
                                        else
                                          if (sChairFx == "0")
                                        {
                                            (ctrl as Button).Text = sCaptionDisplay + "\r\n" + sAccNameDisplay;
                                        }

                                        (ctrl as Button).Font = new Font("microsoft sans serif", 7, FontStyle.Regular);

                                    }
                                    else
                                    {
                                        (ctrl as Button).Text = sCaptionDisplay;

                                        if (sChairFx == "")
                                        {
                                            if ((ctrl as Button).Text.Length >= 2)
                                            {
                                                (ctrl as Button).Font = new Font("microsoft sans serif", 7, FontStyle.Regular);
                                            }
                                        }
                                    }
                                }
                                // Seats without a ticket number show only the decorated caption.
                                if (temp.ToString() == "0")
                                {
                                    if (dtMultiCaption.Rows.Count > 0)
                                    {
                                        (ctrl as Button).Text = sCaptionDisplay;
                                    }
                                }
                                // A booked seat listed in the arrangement rows is made visible
                                // again. Unless SyteVel.ISCountTableInBooked is set, iaOccupapied
                                // drops by one for each such booking row.
                                DataTable dtVisible = dtMultipleLowerChairSetting.Copy();
                                if (dtVisible.Rows.Count > 0)
                                {
                                    dtVisible.DefaultView.RowFilter = "sSeatNo=" + "'" + sSeatCaption + "'";
                                    dtVisible.DefaultView.Sort = "sSeatNo ASC";
                                }
                                dtVisible = dtVisible.DefaultView.ToTable();

                                if (dtVisible.Rows.Count > 0)
                                {
                                    (ctrl as Button).Visible = true;
                                    if (!SyteVel.ISCountTableInBooked)
                                        iaOccupapied -= 1;
                                }
                            }
                        }

                        // A seat counts as vacant only if its back colour is still
                        // ChartSeatBackColor and it is visible with non-empty text. With the
                        // sequence flag set, buttons reset to ChartStopBookingColor do not count
                        // unless the two colours are equal.
                        if ((ctrl as Button).BackColor == AppShared.ChartSeatBackColor)
                        {
                            if ((ctrl as Button).Visible == true)
                            {
                                if ((ctrl as Button).Text != "")
                                {
                                    iVacant = iVacant + 1;
                                }
                            }
                        }



                        // With occupancy-only booking on, the vacant count is derived instead, as
                        // total seats minus booked seats. For example, 40 - 30 gives 10,
                        // overwriting the value counted above on every button.
                        if (ITSCompanySetting.OS_IsAllowOccupancyOnlyBookingSeat)
                        {
                            iVacant = iTotalSeat - iaOccupapied;
                        }

                    }
                }
                // bSuccess is true only when the final vacant count is exactly 0.
                bSuccess = iVacant == 0;
                lblTotal.Text = "Total Chair: " + iTotalSeat;
                // The Tag values carry the same counts as numbers; a negative vacant count is
                // shown and stored as 0.
                lblTotal.Tag = iTotalSeat;
                lblOccupied.Text = "Book: " + iaOccupapied;
                lblOccupied.Tag = iaOccupapied;
                lblVacant.Text = "Vacant: " + (iVacant <= 0 ? 0 : iVacant);
                lblVacant.Tag = (iVacant <= 0 ? 0 : iVacant);

                if (iVacant > 0)
                {
                    // Double arithmetic avoids integer truncation: 30 booked of 40 seats gives
                    // "75.00%". A result above 100 shows the bare "Occupied: " text instead.
                    double OccupiedPer = iaOccupapied == 0 ? 0 : (iaOccupapied * 100.0 / iTotalSeat);
                    lblOccupiedPercentage.Text = "Occupancy: " + OccupiedPer.ToString("0.00") + "%";
                    if (OccupiedPer > 100)
                        lblOccupiedPercentage.Text = "Occupied: ";
                }
                else
                {
                    lblOccupiedPercentage.Text = "Occupied: ";
                }
                // This tag holds the clamped vacant count, not the percentage.
                lblOccupiedPercentage.Tag = (iVacant <= 0 ? 0 : iVacant);

                // Runs on the filtered table after all buttons are painted; DoEvents then lets the
                // repaint show.
                ApplayFontStyle(paraDtApplyColor);
                Application.DoEvents();
            }
            catch (Exception exp)
            {
                AppShared.SetErrorLog("frm_BookingChart_2:" + exp.ToString());
            }

            BlinkMFsheat(paraDtApplyColor);
        }

    }
}
