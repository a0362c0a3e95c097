/*
 * Gives the booking form's combo boxes type-ahead filtering through one KeyPress handler, which
 * picks a branch by comparing the sender's Tag without regard to case. In most branches, a letter,
 * digit or space is added to the shared txtSearch buffer. A copy of that combo's master DataTable
 * is then filtered with a RowFilter built from the buffer, a placeholder row holding
 * Program.MisMatch is added when nothing is left, and the result is bound as the combo's
 * DataSource. Backspace clears the whole buffer and binds the master table again. The city and
 * journey-time branches also set the selection in code, toggling the shared _IsSelChanged flag
 * around those assignments, and several branches post Enter keys with SendKeys after rebinding.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Shared by every auto-search combo, which is told apart only by its Tag. e.Handled is
        /// never set, so the combo still gets the typed character after this code runs.
        /// </summary>
        private void ComboAutoSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            #region Control Auto Search Handler

            // Character code of the key. The branches accept 97–122 (a–z), 65–90 (A–Z), 48–57
            // (0–9) and 32 (space) as search text, and treat 8 (backspace) as a reset. Any other
            // key, such as punctuation or Enter, is ignored by every branch.
            int keyAscii = Convert.ToInt32(e.KeyChar);
            try
            {
                // SafeString turns the Tag into text and both sides are upper-cased, so a Tag of
                // "journeyname" also matches. The tag tests are separate ifs, not else-ifs, so
                // each one runs, and a combo enters only the branch whose tag it carries.
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == "JourneyName".ToUpper())
                {
                    if ((keyAscii >= 97 && keyAscii <= 122) ||
                        (keyAscii >= 65 && keyAscii <= 90) ||
                        (keyAscii >= 48 && keyAscii <= 57) ||
                        (keyAscii == 32))
                    {
                        // txtSearch collects keystrokes across calls. Typing "a", "b" and then "c"
                        // leaves "abc" here, and that whole string is matched each time.
                        txtSearch.Text += e.KeyChar.ToString();
                        // A buffer of only spaces, such as a space typed first, adds to the buffer
                        // but skips filtering.
                        if (txtSearch.Text.Trim() != "")
                        {
                            // Filtering works on a copy, so dtBusServiceNames stays whole and the
                            // backspace path can bind it again.
                            DataTable dtbl = dtBusServiceNames.Copy();
                            cmbJourneyName.DropDownStyle = ComboBoxStyle.Simple;
                            int i;
                            // Parses the whole buffer, so "12" gives i = 12, while "12a" or "1 2"
                            // fails and falls back to the name filter.
                            bool isNumeric = Int32.TryParse(txtSearch.Text, out i);
                            // A table with only one row is not filtered, so that row stays listed
                            // whatever is typed.
                            if (dtbl.Rows.Count > 1)
                            {
                                // With ShowAgentCode on and a numeric buffer, the list is matched
                                // on the id: "12" gives "SCHEDULE_MST_ID=12". Otherwise "ab" gives
                                // a prefix match, "BUS_SERVICE_NAME LIKE 'ab%'".
                                if (SyteVel.ShowAgentCode && isNumeric)
                                    dtbl.DefaultView.RowFilter = "SCHEDULE_MST_ID=" + i.ToString();
                                else
                                    dtbl.DefaultView.RowFilter = "BUS_SERVICE_NAME LIKE '" + txtSearch.Text + "%'";
                                // ToTable copies only the rows that pass the filter into a new
                                // table, and that new table is what gets bound.
                                dtbl = dtbl.DefaultView.ToTable();
                            }
                            // When nothing matches, one row is added showing Program.MisMatch with
                            // value 199, so the combo never binds to an empty list.
                            if (dtbl.Rows.Count == 0)
                            {
                                DataRow dr = dtbl.NewRow();
                                dr["BUS_SERVICE_NAME"] = Program.MisMatch;
                                dr["SCHEDULE_MST_ID"] = Convert.ToInt32(199);
                                dtbl.Rows.Add(dr);
                            }
                            // Display and value members are set after DataSource on each rebind,
                            // so the text and SelectedValue follow the new table's columns.
                            cmbJourneyName.DataSource = dtbl;
                            cmbJourneyName.DisplayMember = "BUS_SERVICE_NAME";
                            cmbJourneyName.ValueMember = "SCHEDULE_MST_ID";
                        }
                    }
                    else if (keyAscii == 8)
                    {
                        // Backspace drops the whole search, not just its last character, so typing
                        // starts over from an empty buffer.
                        txtSearch.Text = "";
                        // Binds the master table itself rather than a copy, bringing back every
                        // row.
                        cmbJourneyName.DataSource = dtBusServiceNames;
                        cmbJourneyName.MaxDropDownItems = 10;
                        cmbJourneyName.DisplayMember = "BUS_SERVICE_NAME";
                        cmbJourneyName.ValueMember = "SCHEDULE_MST_ID";
                        cmbJourneyName.Refresh();
                        // DoEvents handles pending window messages, such as the refresh, before
                        // each Enter key is queued. SendKeys sends the key to whichever control
                        // has focus.
                        Application.DoEvents();
                        SendKeys.Send("{ENTER}");
                        Application.DoEvents();
                        SendKeys.Send("{ENTER}");
                    }
                }
                // Same pattern as the journey-name branch over dtBranchNames, but always a prefix
                // match on BRANCH_NAME, with no numeric id lookup.
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == "BranchName".ToUpper())
                {
                    if ((keyAscii >= 97 && keyAscii <= 122) ||
                        (keyAscii >= 65 && keyAscii <= 90) ||
                        (keyAscii >= 48 && keyAscii <= 57) ||
                        (keyAscii == 32))
                    {
                        txtSearch.Text += e.KeyChar.ToString();
                        if (txtSearch.Text.Trim() != "")
                        {
                            // Copy of the branch master, so the backspace path can bind the full
                            // list again.
                            DataTable dtbl = dtBranchNames.Copy();
                            cmbBranchName.DropDownStyle = ComboBoxStyle.Simple;
                            // As above, a branch table with a single row skips the filter.
                            if (dtbl.Rows.Count > 1)
                            {
                                dtbl.DefaultView.RowFilter = "BRANCH_NAME LIKE '" + txtSearch.Text + "%'";
                                dtbl = dtbl.DefaultView.ToTable();
                            }
                            if (dtbl.Rows.Count == 0)
                            {
                                DataRow dr = dtbl.NewRow();
                                dr["BRANCH_NAME"] = Program.MisMatch;
                                dr["BRANCH_ID"] = Convert.ToInt32(199);
                                dtbl.Rows.Add(dr);
                            }
                            cmbBranchName.DataSource = dtbl;
                            cmbBranchName.DisplayMember = "BRANCH_NAME";
                            cmbBranchName.ValueMember = "BRANCH_ID";
                        }
                    }
                    else if (keyAscii == 8)
                    {
                        txtSearch.Text = "";
                        // Unlike the journey-name reset, there is no Refresh call before the Enter
                        // keys here.
                        cmbBranchName.DataSource = dtBranchNames;
                        cmbBranchName.MaxDropDownItems = 10;
                        cmbBranchName.DisplayMember = "BRANCH_NAME";
                        cmbBranchName.ValueMember = "BRANCH_ID";
                        Application.DoEvents();
                        SendKeys.Send("{ENTER}");
                        Application.DoEvents();
                        SendKeys.Send("{ENTER}");
                    }
                }
                // Same pattern as the journey-name branch, but the list comes from dtScheduleNames
                // and is bound to cmbScheduleName.
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == "ScheduleName".ToUpper())
                {
                    if ((keyAscii >= 97 && keyAscii <= 122) ||
                        (keyAscii >= 65 && keyAscii <= 90) ||
                        (keyAscii >= 48 && keyAscii <= 57) ||
                        (keyAscii == 32))
                    {
                        txtSearch.Text += e.KeyChar.ToString();
                        if (txtSearch.Text.Trim() != "")
                        {
                            DataTable dtbl = dtScheduleNames.Copy();
                            cmbScheduleName.DropDownStyle = ComboBoxStyle.Simple;
                            int i;
                            // A numeric buffer combined with ShowAgentCode switches to an exact
                            // SCHEDULE_MST_ID match, as in the journey-name branch.
                            bool isNumeric = Int32.TryParse(txtSearch.Text, out i);
                            if (dtbl.Rows.Count > 1)
                            {
                                if (SyteVel.ShowAgentCode && isNumeric)
                                    dtbl.DefaultView.RowFilter = "SCHEDULE_MST_ID=" + i.ToString();
                                else
                                    dtbl.DefaultView.RowFilter = "BUS_SERVICE_NAME LIKE '" + txtSearch.Text + "%'";
                                dtbl = dtbl.DefaultView.ToTable();
                            }
                            dtbl = dtbl.DefaultView.ToTable();
                            if (dtbl.Rows.Count == 0)
                            {
                                DataRow dr = dtbl.NewRow();
                                dr["BUS_SERVICE_NAME"] = Program.MisMatch;
                                dr["SCHEDULE_MST_ID"] = Convert.ToInt32(199);
                                dtbl.Rows.Add(dr);
                            }
                            cmbScheduleName.DataSource = dtbl;
                            cmbScheduleName.DisplayMember = "BUS_SERVICE_NAME";
                            cmbScheduleName.ValueMember = "SCHEDULE_MST_ID";
                        }
                    }
                    else if (keyAscii == 8)
                    {
                        txtSearch.Text = "";
                        // The reset binds the full schedule table without changing
                        // MaxDropDownItems, so the previous drop-down height stays.
                        cmbScheduleName.DataSource = dtScheduleNames;
                        cmbScheduleName.DisplayMember = "BUS_SERVICE_NAME";
                        cmbScheduleName.ValueMember = "SCHEDULE_MST_ID";
                        Application.DoEvents();
                        SendKeys.Send("{ENTER}");
                        Application.DoEvents();
                        SendKeys.Send("{ENTER}");
                    }
                }
                // Destination-city search. It filters like the others, but binds the list only
                // once at least three characters are typed, and then selects the first match in
                // code.
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == "ToCITY".ToUpper())
                {
                    if ((keyAscii >= 97 && keyAscii <= 122) ||
                        (keyAscii >= 65 && keyAscii <= 90) ||
                        (keyAscii >= 48 && keyAscii <= 57) ||
                        (keyAscii == 32))
                    {
                        txtSearch.Text += e.KeyChar.ToString();
                        if (txtSearch.Text.Trim() != "")
                        {
                            DataTable dtbl = dtToCity.Copy();
                            // The filter runs when there is at least one row (> 0), so even a
                            // one-row city table is filtered, unlike the > 1 test in the name
                            // branches.
                            if (dtbl.Rows.Count > 0)
                            {
                                dtbl.DefaultView.RowFilter = "CITY_NAME LIKE '" + txtSearch.Text + "%'";
                                dtbl = dtbl.DefaultView.ToTable();
                            }
                            if (dtbl.Rows.Count == 0)
                            {
                                DataRow dr = dtbl.NewRow();
                                dr["CITY_NAME"] = Program.MisMatch;
                                dr["city_id"] = Convert.ToInt32(199);
                                dtbl.Rows.Add(dr);
                            }
                            // Length > 2 means three or more characters. "de" changes nothing on
                            // screen, while "del" binds the filtered list.
                            if (txtSearch.Text.Length > 2)
                            {
                                // _IsSelChanged is a form field shared with other code. This
                                // branch clears it just before setting SelectedValue and leaves it
                                // false on every exit path.
                                _IsSelChanged = true;
                                cmbToCity.DataSource = dtbl;
                                cmbToCity.DisplayMember = "CITY_NAME";
                                cmbToCity.ValueMember = "city_id";
                                cmbJourneyDate.MaxDropDownItems = 10;
                                // An empty result was given the placeholder row above, so this
                                // table always has a row here. Its first row, a real match or the
                                // MisMatch entry, becomes the selection.
                                if (dtbl.Rows.Count > 0)
                                {
                                    _IsSelChanged = false;
                                    // The chosen city id is kept in LastToId for use outside this
                                    // method.
                                    LastToId = AppShared.ConvertToInt32(dtbl.Rows[0]["city_id"]);
                                    cmbToCity.SelectedValue = LastToId;
                                    _IsSelChanged = true;
                                }
                                _IsSelChanged = false;
                                // Passes the same key event on to ToCityAutoSearch_KeyPress with
                                // the destination combo as sender.
                                ToCityAutoSearch_KeyPress(cmbToCity, e);
                            }
                            else
                            {
                                // With fewer than three characters, nothing is rebound and only
                                // the flag is cleared.
                                _IsSelChanged = false;
                            }
                        }
                    }
                    else if (keyAscii == 8)
                    {
                        // Reset binds the full dtToCity list with the flag cleared, before and
                        // after.
                        _IsSelChanged = false;
                        txtSearch.Text = "";
                        cmbToCity.DataSource = dtToCity;
                        cmbToCity.DisplayMember = "CITY_NAME";
                        cmbToCity.ValueMember = "city_id";
                        _IsSelChanged = false;
                    }
                }
                // Origin-city search. It works like the destination branch, but has no
                // three-character threshold and makes no further call.
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == "FROMCITY".ToUpper())
                {
                    if ((keyAscii >= 97 && keyAscii <= 122) ||
                        (keyAscii >= 65 && keyAscii <= 90) ||
                        (keyAscii >= 48 && keyAscii <= 57) ||
                        (keyAscii == 32))
                    {
                        txtSearch.Text += e.KeyChar.ToString();
                        // Handles pending messages before filtering, so the combo's own handling
                        // of earlier input is processed first.
                        Application.DoEvents();
                        if (txtSearch.Text.Trim() != "")
                        {
                            DataTable dtbl = dtFromCity.Copy();
                            if (dtbl.Rows.Count > 0)
                            {
                                dtbl.DefaultView.RowFilter = "CITY_NAME LIKE '" + txtSearch.Text + "%'";
                                dtbl = dtbl.DefaultView.ToTable();
                            }
                            if (dtbl.Rows.Count == 0)
                            {
                                DataRow dr = dtbl.NewRow();
                                dr["CITY_NAME"] = Program.MisMatch;
                                dr["CITY_ID"] = Convert.ToInt32(199);
                                dtbl.Rows.Add(dr);
                            }
                            // As in the destination branch, the flag is set during the rebind and
                            // cleared around the SelectedValue assignment, ending false.
                            _IsSelChanged = true;
                            cmbFromCity.DataSource = dtbl;
                            cmbFromCity.DisplayMember = "CITY_NAME";
                            cmbFromCity.ValueMember = "CITY_ID";
                            if (dtbl.Rows.Count > 0)
                            {
                                _IsSelChanged = false;
                                // The first row's CITY_ID, a match or the placeholder's 199, is
                                // kept in LastFromId and selected.
                                LastFromId = AppShared.ConvertToInt32(dtbl.Rows[0]["CITY_ID"]);
                                cmbFromCity.SelectedValue = LastFromId;
                                _IsSelChanged = true;
                            }
                            _IsSelChanged = false;
                        }
                    }
                    else if (keyAscii == 8)
                    {
                        _IsSelChanged = false;
                        txtSearch.Text = "";
                        cmbFromCity.DataSource = dtFromCity;
                        cmbFromCity.DisplayMember = "CITY_NAME";
                        cmbFromCity.ValueMember = "CITY_ID";
                        _IsSelChanged = false;
                    }
                }
                // Journey-time search. It never rebinds the list; it only moves the selection once
                // enough digits are typed.
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == "JourneyDate".ToUpper())
                {
                    if ((keyAscii >= 97 && keyAscii <= 122) ||
                        (keyAscii >= 65 && keyAscii <= 90) ||
                        (keyAscii >= 48 && keyAscii <= 57) ||
                        (keyAscii == 32))
                    {
                        txtSearch.Text += e.KeyChar.ToString();
                        // Records that the user typed into the journey-time combo, for code that
                        // reads blnJourneyTimeTyped.
                        blnJourneyTimeTyped = true;
                        Application.DoEvents();
                        if (txtSearch.Text.Trim() != "")
                        {
                            // The copy is only searched; cmbJourneyDate keeps its current
                            // DataSource in this path.
                            DataTable dtbl = dtJourneyTime.Copy();
                            // Only four or more characters trigger a search. "987" does nothing,
                            // while "9876" searches.
                            if (txtSearch.Text.Length > 3)
                            {
                                int result;
                                // Only an all-digit buffer passes; a space inside, as in "98 76",
                                // fails the parse.
                                bool success = Int32.TryParse(txtSearch.Text.Trim(), out result);
                                if (success)
                                {
                                    if (dtbl.Rows.Count > 0)
                                    {
                                        // A contains match on Local_Transport_Phone: "9876" gives
                                        // "Local_Transport_Phone LIKE '%9876%'", which matches the
                                        // digits anywhere in the column.
                                        dtbl.DefaultView.RowFilter = "Local_Transport_Phone LIKE '%" + txtSearch.Text.Trim() + "%'";
                                    }
                                    dtbl = dtbl.DefaultView.ToTable();
                                }
                                // When the parse fails, dtbl is still the unfiltered copy, so the
                                // first journey time in the whole table is selected. When no row
                                // matches, no placeholder is added and the selection stays as it
                                // was.
                                if (dtbl.Rows.Count > 0)
                                {
                                    _IsSelChanged = false;
                                    // Selects by Journey_Time_ID with the flag cleared, then sets
                                    // the flag to true afterwards, unlike the city branches.
                                    cmbJourneyDate.SelectedValue = AppShared.ConvertToInt32(dtbl.Rows[0]["Journey_Time_ID"]);
                                    _IsSelChanged = true;
                                }
                            }
                        }
                    }
                    else if (keyAscii == 8)
                    {
                        txtSearch.Text = "";
                        _IsSelChanged = false;
                        // Reset binds the full journey-time table and shows up to 20 entries.
                        cmbJourneyDate.DataSource = dtJourneyTime;
                        cmbJourneyDate.DisplayMember = "Journey_Time";
                        cmbJourneyDate.ValueMember = "Journey_Time_ID";
                        cmbJourneyDate.MaxDropDownItems = 20;
                        // A separate copy is filtered to find a default selection without
                        // narrowing the bound list.
                        DataTable dtdefault = dtJourneyTime.Copy();
                        if (dtdefault.Rows.Count > 0)
                        {
                            System.Data.DataView dv = dtdefault.DefaultView;
                            // Keeps times that still have seats on the day in selectedJourneyDate.
                            // Day 5 of month 3 gives "Available_Seat>0 And Journey_Day=5 And
                            // Journey_Month=3 And Journey_Year=" followed by its year.
                            dv.RowFilter = "Available_Seat>0 And Journey_Day=" + selectedJourneyDate.Day +
                                " And Journey_Month=" + selectedJourneyDate.Month +
                                " And Journey_Year=" + selectedJourneyDate.Year;
                        }
                        dtdefault = dtdefault.DefaultView.ToTable();
                        // The first time with seats on that day is selected. When none has seats,
                        // the selection is left unchanged.
                        if (dtdefault.Rows.Count > 0)
                        {
                            _IsSelChanged = false;
                            cmbJourneyDate.SelectedValue = AppShared.ConvertToInt32(dtdefault.Rows[0]["Journey_Time_ID"]);
                            _IsSelChanged = true;
                        }
                        // The reset always ends with the flag true, whether or not a default was
                        // found.
                        _IsSelChanged = true;
                    }
                }
                // Route-time search. It works like the name branches, but also passes the result
                // through AppShared.GetDataTableWithDistinctRecords and stores it in
                // dtFilteredRouteTimeCount.
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == "RouteTimeCount".ToUpper())
                {
                    if ((keyAscii >= 97 && keyAscii <= 122) ||
                        (keyAscii >= 65 && keyAscii <= 90) ||
                        (keyAscii >= 48 && keyAscii <= 57) ||
                        (keyAscii == 32))
                    {
                        txtSearch.Text += e.KeyChar.ToString();
                        if (txtSearch.Text.Trim() != "")
                        {
                            DataTable dtbl = dtRouteTimeCount.Copy();
                            cmb_RouteTimeCount.DropDownStyle = ComboBoxStyle.Simple;
                            // Filters whenever the table has any row, matching RTM_Name as a
                            // prefix of the buffer.
                            if (dtbl.Rows.Count > 0)
                            {
                                dtbl.DefaultView.RowFilter = "RTM_Name LIKE '" +
                                    txtSearch.Text + "%'";
                                dtbl = dtbl.DefaultView.ToTable();
                            }
                            if (dtbl.Rows.Count == 0)
                            {
                                DataRow dr = dtbl.NewRow();
                                dr["RTM_Name"] = Program.MisMatch;
                                dr["Route_Time_Count_ID"] = Convert.ToInt32(199);
                                dtbl.Rows.Add(dr);
                            }
                            // Runs after the placeholder is added, so the table passed on may be
                            // just that single MisMatch row.
                            dtbl = AppShared.GetDataTableWithDistinctRecords(dtbl);
                            // A separate copy is stored, so later changes to the bound table do
                            // not reach dtFilteredRouteTimeCount.
                            dtFilteredRouteTimeCount = dtbl.Copy();
                            cmb_RouteTimeCount.DataSource = dtbl;
                            cmb_RouteTimeCount.DisplayMember = "RTM_Name";
                            cmb_RouteTimeCount.ValueMember = "Route_Time_Count_ID";
                        }
                    }
                    else if (keyAscii == 8)
                    {
                        txtSearch.Text = "";
                        // The master field itself is replaced by the processed table, so later
                        // copies of dtRouteTimeCount start from this result.
                        dtRouteTimeCount = AppShared.GetDataTableWithDistinctRecords(dtRouteTimeCount);
                        // Plain assignment, not Copy, so both fields refer to the same table after
                        // a reset.
                        dtFilteredRouteTimeCount = dtRouteTimeCount;
                        cmb_RouteTimeCount.DataSource = dtRouteTimeCount;
                        cmb_RouteTimeCount.DisplayMember = "RTM_Name";
                        cmb_RouteTimeCount.ValueMember = "Route_Time_Count_ID";
                    }
                }
                // Pickup-point search. It filters and binds, then selects the first row and posts
                // two Enter keys after each accepted keystroke.
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == "PICKUP".ToUpper())
                {
                    if ((keyAscii >= 97 && keyAscii <= 122) ||
                        (keyAscii >= 65 && keyAscii <= 90) ||
                        (keyAscii >= 48 && keyAscii <= 57) ||
                        (keyAscii == 32))
                    {
                        txtSearch.Text += e.KeyChar.ToString();
                        if (txtSearch.Text.Trim() != "")
                        {
                            DataTable dtbl = dtPickupPoint.Copy();
                            if (dtbl.Rows.Count > 0)
                            {
                                // The filter text is a plain quoted literal, matched as a prefix
                                // of the LocalPickup column.
                                dtbl.DefaultView.RowFilter = "LocalPickup LIKE '" + txtSearch.Text + "%'";
                                dtbl = dtbl.DefaultView.ToTable();
                            }
                            if (dtbl.Rows.Count == 0)
                            {
                                DataRow dr = dtbl.NewRow();
                                dr["LocalPickup"] = Program.MisMatch;
                                dr["BOARDING_POINT_ID"] = Convert.ToInt32(199);
                                dtbl.Rows.Add(dr);
                            }
                            // Unlike the name branches, DropDownStyle is not changed here.
                            cmbPickUpPoint.DataSource = dtbl;
                            cmbPickUpPoint.DisplayMember = "LocalPickup";
                            cmbPickUpPoint.ValueMember = "BOARDING_POINT_ID";
                            // Selects the first row's BOARDING_POINT_ID, which is the
                            // placeholder's 199 when nothing matched.
                            cmbPickUpPoint.SelectedValue = dtbl.Rows[0]["BOARDING_POINT_ID"];
                            if (cmbPickUpPoint.Items.Count > 0)
                            {
                                // The drop-down height is set to the number of filtered items, so
                                // three matches give a three-row list.
                                cmbPickUpPoint.MaxDropDownItems = cmbPickUpPoint.Items.Count;
                            }
                            // Two Enter keys are queued to the focused control after each accepted
                            // keystroke, with no DoEvents in between.
                            SendKeys.Send("{ENTER}");
                            SendKeys.Send("{ENTER}");
                        }
                    }
                    else if (keyAscii == 8)
                    {
                        txtSearch.Text = "";
                        cmbPickUpPoint.DataSource = dtPickupPoint;
                        cmbPickUpPoint.DisplayMember = "LocalPickup";
                        cmbPickUpPoint.ValueMember = "BOARDING_POINT_ID";
                        // After a reset, the drop-down shows at most 20 rows: 35 items show 20,
                        // and 7 items show 7.
                        if (cmbPickUpPoint.Items.Count > 20)
                        {
                            cmbPickUpPoint.MaxDropDownItems = 20;
                        }
                        else if (cmbPickUpPoint.Items.Count > 0)
                        {
                            cmbPickUpPoint.MaxDropDownItems = cmbPickUpPoint.Items.Count;
                        }
                        // Only one Enter key is posted on reset, against two in the typing path.
                        SendKeys.Send("{ENTER}");
                    }
                }
                // Bus-number search over dtBusToken. It follows the journey-name pattern: Simple
                // style, a prefix filter only when there is more than one row, and the placeholder
                // on no match.
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == "BUSNo".ToUpper())
                {
                    if ((keyAscii >= 97 && keyAscii <= 122) ||
                        (keyAscii >= 65 && keyAscii <= 90) ||
                        (keyAscii >= 48 && keyAscii <= 57) ||
                        (keyAscii == 32))
                    {
                        txtSearch.Text += e.KeyChar.ToString();
                        if (txtSearch.Text.Trim() != "")
                        {
                            DataTable dtbl = dtBusToken.Copy();
                            cmbBusToken.DropDownStyle = ComboBoxStyle.Simple;
                            if (dtbl.Rows.Count > 1)
                            {
                                dtbl.DefaultView.RowFilter = "Bus_No LIKE '" + txtSearch.Text + "%'";
                                dtbl = dtbl.DefaultView.ToTable();
                            }
                            if (dtbl.Rows.Count == 0)
                            {
                                DataRow dr = dtbl.NewRow();
                                dr["Bus_No"] = Program.MisMatch;
                                // The value column in this table is named "#ID", so the
                                // placeholder must set that exact column.
                                dr["#ID"] = Convert.ToInt32(199);
                                dtbl.Rows.Add(dr);
                            }
                            cmbBusToken.DataSource = dtbl;
                            cmbBusToken.DisplayMember = "Bus_No";
                            cmbBusToken.ValueMember = "#ID";
                        }
                    }
                    else if (keyAscii == 8)
                    {
                        txtSearch.Text = "";
                        // Reset binds the full bus table with 10 visible entries, refreshes it,
                        // then posts two Enter keys with DoEvents before each.
                        cmbBusToken.DataSource = dtBusToken;
                        cmbBusToken.MaxDropDownItems = 10;
                        cmbBusToken.DisplayMember = "Bus_No";
                        cmbBusToken.ValueMember = "#ID";
                        cmbBusToken.Refresh();
                        Application.DoEvents();
                        SendKeys.Send("{ENTER}");
                        Application.DoEvents();
                        SendKeys.Send("{ENTER}");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any branch is logged with the sender's Tag and not rethrown,
                // so the key event finishes and the combo keeps whatever state it reached.
                AppShared.SetErrorLog("SQL Error! Class ITSBooking frmSeatPlanFor_KeyPress(Event)" + (sender as ComboBox).Tag.ToString() + " : " + ex.ToString());
            }

            #endregion
        }
    }
}
