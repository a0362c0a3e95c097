/*
 * Provides type-ahead search over the two login combo boxes and runs the background loading that
 * follows login. Key presses on either combo build a query in
 * c29813e6aa6dd9505522500c606cb3336.Text. A copy of dt_BranchList or dt_RegisteredBranch is
 * filtered with that escaped query, and cmbLoginBranch or cmbRegisteredBranch is rebound to the
 * result, while ResetBranchList and ResetCompanyList restore the full lists. Both combos share
 * that query text and int_SearchLength, and ResetBranchList reads the value selected in
 * cmbRegisteredBranch, so ResetCompanyList sets that selection first. BackgroundWorker handlers
 * load route data, user rights and download links into static ITSDatabase and AppShared fields,
 * and both the route completion handler and CompleteLogin end in AfterRoutesLoaded.
 */
namespace TelsaRio
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Application = System.Windows.Forms.Application;

    using ICSharpCode.SharpZipLib.Zip;


    public partial class ITSLogin : Form
    {
        /// <summary>
        /// Shared key handler for the branch and company combos: each typed character is appended
        /// to the stored query, the list is refiltered from a fresh copy of its source table, and
        /// the combo is rebound, so the shown list always reflects the whole query rather than only
        /// the last key.
        /// </summary>
        private void SearchCombo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Convert.ToInt32 on a char gives its UTF-16 code, so 'a' becomes 97 and a backspace
            // character becomes 8; every key test below compares this number.
            int num = Convert.ToInt32(e.KeyChar);
            DataTable table = new DataTable();
            try
            {
                // The handler is wired to more than one control; the sender's Name chooses which
                // list, label and combo are used, and for any other name nothing is changed.
                string str = ((Control)sender).Name.ToString();
                // This key code is rejected for both combos before the sender's name is checked.
                if (num == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214938))
                {
                    return;
                }

                bool flag;
                DataRow newRow;
                bool flag2;
                DataRow row2;
                if (str == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(320812))
                {
                    // Filtering works on a Copy, so RowFilter, ToTable and any placeholder row
                    // never touch dt_BranchList itself; each key press starts again from the full
                    // list.
                    table = this.dt_BranchList.Copy();
                    if (num == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214942))
                    {
                        this.ResetBranchList();
                        return;
                    }

                    // Keys other than this code extend the query; when num equals it, control
                    // passes to the shorten-query test further down.
                    if (num != A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214946))
                    {
                        // The query is kept in c29813e6aa6dd9505522500c606cb3336.Text, not in the
                        // combo's own text, so it survives rebinding the combo's DataSource.
                        this.c29813e6aa6dd9505522500c606cb3336.Text = this.c29813e6aa6dd9505522500c606cb3336.Text + e.KeyChar.ToString();
                        flag = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214950) != 0;
                        // This label text lasts only if the filter block below does not run, since
                        // that block rewrites lblBranchSearch.
                        if (this.c29813e6aa6dd9505522500c606cb3336.Text.Length <= A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214954))
                        {
                            if (this.c29813e6aa6dd9505522500c606cb3336.Text != "")
                            {
                                this.lblBranchSearch.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(320837) + this.c29813e6aa6dd9505522500c606cb3336.Text + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(320874);
                            }
                        }

                        // A query of only spaces is never used as a filter, so the list stays as
                        // it was.
                        if (this.c29813e6aa6dd9505522500c606cb3336.Text.Trim() != "")
                        {
                            if (this.c29813e6aa6dd9505522500c606cb3336.Text.Length > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214958))
                            {
                                if (table.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214962))
                                {
                                    // The typed text goes into the RowFilter expression escaped
                                    // (EscapeLikeValue), so quotes and brackets fit its syntax.
                                    table.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13561) + EscapeLikeValue(this.c29813e6aa6dd9505522500c606cb3336.Text) + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13604);
                                    // DefaultView.ToTable copies only the rows that pass
                                    // RowFilter, so from here on table holds just the matches.
                                    table = table.DefaultView.ToTable();
                                }

                                // The match test is taken before any placeholder row is added, so
                                // the placeholder never counts as a match.
                                flag = table.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214966);
                                // With no match, one placeholder row with a fixed display text and
                                // value is added, so the combo still has an item to show.
                                if (table.Rows.Count == 0)
                                {
                                    newRow = table.NewRow();
                                    newRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13177)] = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13609);
                                    newRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204)] = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214970);
                                    table.Rows.Add(newRow);
                                }

                                // DataSource is set before DisplayMember and ValueMember, and a
                                // new table is bound on every key press, which replaces the
                                // combo's items rather than adding to them.
                                this.cmbLoginBranch.DataSource = table;
                                this.cmbLoginBranch.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13177);
                                this.cmbLoginBranch.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204);
                                // int_SearchLength records the query length after this key, and
                                // the shorten branch starts from it.
                                this.int_SearchLength = this.c29813e6aa6dd9505522500c606cb3336.Text.Length;
                                this.lblBranchSearch.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(320879) + this.c29813e6aa6dd9505522500c606cb3336.Text + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(28025);
                                // When the query is long enough and nothing matched, the user is
                                // warned, keystrokes are sent to the active window, and the full
                                // branch list is restored.
                                if (this.int_SearchLength > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214974) && !flag)
                                {
                                    ZalviRen.Show(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13640) + this.c29813e6aa6dd9505522500c606cb3336.Text + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13757), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(274), ZalviRen.MessageIcon.Warning);
                                    SendKeys.Send(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13762));
                                    this.ResetBranchList();
                                }
                            }
                        }

                        return;
                    }

                    // Shortening the query: int_SearchLength drops by a step and the text is cut
                    // to that length, then table, still the unfiltered copy, is filtered again, so
                    // removing characters widens the matches.
                    if (num == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214982))
                    {
                        this.int_SearchLength -= A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214986);
                        if (this.int_SearchLength > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214990) && this.int_SearchLength > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214994) && this.c29813e6aa6dd9505522500c606cb3336.Text.Length > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(214998))
                        {
                            // Substring throws ArgumentOutOfRangeException when start plus length
                            // passes the text's end; such an exception ends in the catch below and
                            // is only logged.
                            this.c29813e6aa6dd9505522500c606cb3336.Text = this.c29813e6aa6dd9505522500c606cb3336.Text.Substring(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215002), this.int_SearchLength);
                            if (this.c29813e6aa6dd9505522500c606cb3336.Text.Trim() != "")
                            {
                                if (table.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215006))
                                {
                                    table.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13561) + EscapeLikeValue(this.c29813e6aa6dd9505522500c606cb3336.Text) + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13604);
                                    table = table.DefaultView.ToTable();
                                }

                                if (table.Rows.Count == 0)
                                {
                                    row2 = table.NewRow();
                                    row2[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13177)] = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13609);
                                    row2[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204)] = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215010);
                                    table.Rows.Add(row2);
                                }

                                this.cmbLoginBranch.DataSource = table;
                                this.cmbLoginBranch.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13177);
                                this.cmbLoginBranch.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204);
                                this.int_SearchLength = this.c29813e6aa6dd9505522500c606cb3336.Text.Length;
                                this.lblBranchSearch.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(320879) + this.c29813e6aa6dd9505522500c606cb3336.Text + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(28025);
                            }
                        }
                        else
                        {
                            // Once the stored length falls to the threshold or below, the whole
                            // branch list and its labels are restored instead of filtering.
                            this.ResetBranchList();
                        }

                        return;
                    }
                }
                else if (str == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(320906) && AppShared.ISCompanyAutoSugest)
                {
                    // The company path runs only when AppShared.ISCompanyAutoSugest is set, and it
                    // uses dt_RegisteredBranch, its own columns and lblCompanySearch; it has no
                    // shorten-query branch, so the key code tested below does nothing here.
                    table = this.dt_RegisteredBranch.Copy();
                    if (num == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215014) || num == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215018))
                    {
                        this.ResetCompanyList();
                        // After the company list is rebuilt, the combo's SelectedIndexChanged
                        // handler is called directly with the combo as sender, so the work tied to
                        // a new selection runs even if the index did not change.
                        this.cmbRegisteredBranch_SelectedIndexChanged(this.cmbRegisteredBranch, new EventArgs());
                        return;
                    }

                    if (num != A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215022))
                    {
                        this.c29813e6aa6dd9505522500c606cb3336.Text = this.c29813e6aa6dd9505522500c606cb3336.Text + e.KeyChar.ToString();
                        flag2 = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215026) != 0;
                        if (this.c29813e6aa6dd9505522500c606cb3336.Text.Length <= A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215030))
                        {
                            if (this.c29813e6aa6dd9505522500c606cb3336.Text != "")
                            {
                                this.lblCompanySearch.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(320837) + this.c29813e6aa6dd9505522500c606cb3336.Text + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(320874);
                            }
                        }

                        if (this.c29813e6aa6dd9505522500c606cb3336.Text.Trim() != "")
                        {
                            if (this.c29813e6aa6dd9505522500c606cb3336.Text.Length > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215034))
                            {
                                if (table.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215038))
                                {
                                    // The company filter uses its own expression prefix but the
                                    // same escaped query and closing text as the branch filter.
                                    table.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(320927) + EscapeLikeValue(this.c29813e6aa6dd9505522500c606cb3336.Text) + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13604);
                                    table = table.DefaultView.ToTable();
                                }

                                flag2 = table.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215042);
                                if (table.Rows.Count == 0)
                                {
                                    // Unlike the branch path, the placeholder row is added and
                                    // then discarded: the query and label are cleared and table is
                                    // replaced by a full copy of dt_RegisteredBranch, so a failed
                                    // search shows the whole company list again.
                                    row2 = table.NewRow();
                                    row2[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(317391)] = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(320972);
                                    row2[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16305)] = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215046);
                                    table.Rows.Add(row2);
                                    this.c29813e6aa6dd9505522500c606cb3336.Text = "";
                                    this.lblCompanySearch.Text = "";
                                    table = this.dt_RegisteredBranch.Copy();
                                }

                                // Because the query may have just been cleared, int_SearchLength
                                // can become 0 here, which limits the warning test below.
                                this.cmbRegisteredBranch.DataSource = table;
                                this.cmbRegisteredBranch.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(317391);
                                this.cmbRegisteredBranch.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16305);
                                this.int_SearchLength = this.c29813e6aa6dd9505522500c606cb3336.Text.Length;
                                this.lblCompanySearch.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(320879) + this.c29813e6aa6dd9505522500c606cb3336.Text + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(28025);
                                if (this.int_SearchLength > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215050) && !flag2)
                                {
                                    ZalviRen.Show(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13640) + this.c29813e6aa6dd9505522500c606cb3336.Text + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13757), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(274), ZalviRen.MessageIcon.Warning);
                                    SendKeys.Send(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13762));
                                    this.ResetCompanyList();
                                }
                            }
                        }

                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception in the handler is written to the error log only; the return value
                // is ignored and the user sees no message.
                bool es = ITSDatabase.SetErrorLog(exception.ToString());
            }
        }

        /// <summary>
        /// Makes typed text usable inside a DataView filter: '[', ']', '*' and '%' are wrapped in
        /// brackets and a single quote is doubled, so the input "O'Neil[1]" becomes
        /// "O''Neil[[]1[]]". An empty string gives an empty result, and a null value throws at
        /// value.Length.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            // The builder is sized to the input length; escaped characters only make it grow past
            // that.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%') { sb.Append('[').Append(c).Append(']'); }
                else if (c == '\'') { sb.Append("''"); }
                else { sb.Append(c); }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Clears the branch search and rebinds cmbLoginBranch to the branches tied to the company
        /// now selected in cmbRegisteredBranch, setting int_SelectedBranchId and, when a match is
        /// found, AppShared.Branch_Name.
        /// </summary>
        private void ResetBranchList()
        {
            this.c29813e6aa6dd9505522500c606cb3336.Text = "";
            this.lblBranchSearch.Text = "";
            DataTable table = this.dt_BranchList.Copy();
            if (table.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215058))
            {
                // A default id is taken from the unfiltered list first; it is replaced below only
                // when the selected company is found.
                this.int_SelectedBranchId = AppShared.ConvertToInt32(table.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215062)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204)]);
                DataTable table2 = this.dt_RegisteredBranch.Copy();
                if (table2.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215066))
                {
                    // The filter value comes from ConvertToInt32, so it is a plain number and
                    // needs no escaping, unlike the typed queries.
                    table2.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(46607) + AppShared.ConvertToInt32(this.cmbRegisteredBranch.SelectedValue);
                    table2 = table2.DefaultView.ToTable();
                    if (table2.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215070))
                    {
                        // The branch list is narrowed with a raw cell value from the matched
                        // company row appended to the filter expression.
                        table.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13271) + table2.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215074)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204)];
                        table = table.DefaultView.ToTable();
                        if (table.Rows.Count == 0)
                        {
                            DataRow newRow = table.NewRow();
                            newRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13177)] = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13609);
                            newRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204)] = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215078);
                            table.Rows.Add(newRow);
                        }

                        if (table2.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215082))
                        {
                            // The id and Branch_Name come from the filtered table, which may hold
                            // only the placeholder row when no branch matched.
                            this.int_SelectedBranchId = AppShared.ConvertToInt32(table.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215086)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204)]);
                            AppShared.Branch_Name = AppShared.SafeString(table.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215090)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13177)]);
                        }
                    }
                }
            }

            // Binding happens on every path, so the combo also shows the plain copy when either
            // source table is empty.
            this.cmbLoginBranch.DataSource = table;
            this.cmbLoginBranch.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13177);
            this.cmbLoginBranch.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204);
            if (table.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215094))
            {
                // SelectedValue is set only after ValueMember, since a ListControl throws
                // InvalidOperationException when SelectedValue is set while ValueMember is empty.
                this.cmbLoginBranch.SelectedValue = table.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215098)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204)];
            }
        }

        /// <summary>
        /// Warns and moves focus back to cmbLoginBranch when its selected value converts to 0;
        /// e.Cancel is left unchanged, so the return comes from the Focus call alone.
        /// </summary>
        private void BranchCombo_Validating(object sender, CancelEventArgs e)
        {
            if (AppShared.ConvertToInt32(this.cmbLoginBranch.SelectedValue) == 0) { ZalviRen.Show(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(321005), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(274), ZalviRen.MessageIcon.Warning); bool retr = this.cmbLoginBranch.Focus(); }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the three database loads do not block the form; results
        /// go into static ITSDatabase fields for later readers.
        /// </summary>
        private void RouteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ITSDatabase.ds_RTPickUpDrop = ITSDatabase.GenerateRouteTimePickupDrop(AppShared.Company_Id_Session, AppShared.Branch_Id);
            ITSDatabase.ITS_GetRouteTimeForALLXML();
            ITSDatabase.dtExtraSubRoute = ITSDatabase.GET_ExtraSubRoute();
        }

        /// <summary>
        /// Raised through the synchronization context captured when the worker was started, which
        /// lets it set pnlAdvertisement when the worker is started from the UI thread; the same
        /// steps as CompleteLogin then lead to AfterRoutesLoaded.
        /// </summary>
        private void RouteWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            AppShared.BranchDefalutPickUp();
            AppShared.LoginDateTime = AppShared.ServerDateTime;
            this.pnlAdvertisement.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215106) != 0;
            this.AfterRoutesLoaded();
        }

        /// <summary>
        /// Loads the user's rights for the session's company, user and branch into
        /// ITSDatabase.ds_UserRights, then applies them through AppShared.SetUserRights, both off
        /// the UI thread.
        /// </summary>
        private void RightsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ITSDatabase.ds_UserRights = ITSDatabase.GetUserRights(AppShared.Company_Id_Session, AppShared.Branch_User_Id, AppShared.Branch_Id);
            AppShared.SetUserRights(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215110) != 0);
            // The files are only there when the data is kept on this PC (ITS_GetRouteTimeForALLXML
            // writes them then, and deletes them otherwise).
            if (AppShared.IsStoreOnLocalPC)
                ITSDatabase.DecryptFileToDataTable();
        }

        /// <summary>
        /// Finishes login on the calling thread: pickup defaults and the login time are set, the
        /// login is recorded in two history calls, and the form moves on to AfterRoutesLoaded.
        /// </summary>
        private void CompleteLogin()
        {
            AppShared.BranchDefalutPickUp();
            AppShared.LoginDateTime = AppShared.ServerDateTime;
            // The login is recorded as the left-out copy in ITSLogin.DownloadData.cs records it.
            ITSDatabase.InsertLoginHistory(AppShared.RegistrationID, AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.Branch_User_Id, AppShared.Machine_ID, AppShared.CurrentTelsaRioAssembly);
            // Dns.GetHostName returns the local computer's host name, which is stored with the
            // machine id.
            ITSDatabase.SetUserLogInHistory(AppShared.Machine_ID, System.Net.Dns.GetHostName());
            this.pnlAdvertisement.Visible = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215114) != 0;
            this.AfterRoutesLoaded();
        }

        /// <summary>
        /// Rebuilds dt_RegisteredBranch as a sorted, filtered table, binds it to
        /// cmbRegisteredBranch, selects an item, and only then calls ResetBranchList, which reads
        /// that selection.
        /// </summary>
        private void ResetCompanyList()
        {
            // DefaultView.Sort orders only the view; ToTable copies the rows in view order, so the
            // field itself becomes a sorted table.
            this.dt_RegisteredBranch.DefaultView.Sort = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(317391);
            this.dt_RegisteredBranch = this.dt_RegisteredBranch.DefaultView.ToTable();
            this.Is_Binding = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215118) != 0;
            // The filtered table replaces the field, so later Copy calls in the key handler and
            // ResetBranchList see only rows that passed this filter.
            this.dt_RegisteredBranch.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(317420);
            this.dt_RegisteredBranch = this.dt_RegisteredBranch.DefaultView.ToTable();
            this.cmbRegisteredBranch.DataSource = this.dt_RegisteredBranch;
            this.cmbRegisteredBranch.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(317391);
            this.cmbRegisteredBranch.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16305);
            // Setting SelectedIndex can raise SelectedIndexChanged on the combo while Is_Binding
            // holds the value set above.
            this.cmbRegisteredBranch.SelectedIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215122);
            // Runs after the selection is set, because ResetBranchList filters branches by
            // cmbRegisteredBranch.SelectedValue.
            this.ResetBranchList();
            this.Is_Binding = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215126) != 0;
        }

        /// <summary>
        /// Fetches the download link table off the UI thread into the static
        /// AppShared.dtDownloadURl, which the completion handler reads.
        /// </summary>
        private void DownloadUrlWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            AppShared.dtDownloadURl = SelvoLin.FetchDownloadUrl();
        }

        /// <summary>
        /// Looks up eight entries by key in dtDownloadURl and copies each URL and file name into
        /// its own AppShared field; DLURL and DLfileName are reused across all calls through ref.
        /// </summary>
        private void DownloadUrlWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string DLURL = "";
            string DLfileName = "";
            // Each lookup gets its own Copy of the shared table; from this first lookup only the
            // URL is kept, as DLfileName is overwritten by the next call.
            AppShared.GetDownloadUrlAndFileName(AppShared.dtDownloadURl.Copy(), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(29533), ref DLURL, ref DLfileName);
            AppShared.DownloadReportUrl = DLURL;
            AppShared.GetDownloadUrlAndFileName(AppShared.dtDownloadURl.Copy(), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(27058), ref DLURL, ref DLfileName);
            AppShared.DownloadableFileUrl = DLURL;
            AppShared.DownloadableFileName = DLfileName;
            AppShared.GetDownloadUrlAndFileName(AppShared.dtDownloadURl.Copy(), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(29608), ref DLURL, ref DLfileName);
            AppShared.DownloadableNewFileUrl = DLURL;
            AppShared.DownloadableNewFileName = DLfileName;
            AppShared.GetDownloadUrlAndFileName(AppShared.dtDownloadURl.Copy(), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(84001), ref DLURL, ref DLfileName);
            AppShared.ICSharpCodedownloadUrl = DLURL;
            AppShared.ICSharpCodedownloadFileName = DLfileName;
            AppShared.GetDownloadUrlAndFileName(AppShared.dtDownloadURl.Copy(), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(36113), ref DLURL, ref DLfileName);
            AppShared.SkybounddownloadUrl = DLURL;
            AppShared.SkyboundFileName = DLfileName;
            AppShared.GetDownloadUrlAndFileName(AppShared.dtDownloadURl.Copy(), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(84007), ref DLURL, ref DLfileName);
            AppShared.xulrunnerdownloadUrl = DLURL;
            AppShared.xulrunnerFileName = DLfileName;
            AppShared.GetDownloadUrlAndFileName(AppShared.dtDownloadURl.Copy(), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(167480), ref DLURL, ref DLfileName);
            AppShared.ITSBrowserdownloadUrl = DLURL;
            AppShared.ITSBrowserFileName = DLfileName;
            AppShared.GetDownloadUrlAndFileName(AppShared.dtDownloadURl.Copy(), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(167519), ref DLURL, ref DLfileName);
            AppShared.ITSPrinterdownloadUrl = DLURL;
            AppShared.ITSPrinterFileName = DLfileName;
        }

        /// <summary>
        /// Opens AppShared.HomeIMGRedirectURL in a new process; the Process object is not kept
        /// after Start.
        /// </summary>
        private void HomeImage_Click(object sender, EventArgs e)
        {
            Process process = new Process();
            // With UseShellExecute true the shell resolves FileName, so a URL opens in its
            // registered handler; with it false, Start needs FileName to name an executable.
            process.StartInfo.UseShellExecute = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(215130) != 0;
            process.StartInfo.FileName = AppShared.HomeIMGRedirectURL;
            bool retr = process.Start();
        }
    }
}
