/*
 * Keyboard navigation for the ITSBooking form. Each KeyDown handler compares the pressed key code
 * with integers fetched through A and moves focus to a fixed next control. Some handlers also set
 * shared form state before moving: suppressAutoTab, c8f774198ee30f8ace36f978cd8a157ec or
 * isArrangementBooking. GetNextFocusTextBox is the one place that picks a target by reading
 * values: it walks a fixed chain of amount text boxes and falls back to pending-amount or
 * seat-panel controls. No handler sets e.Handled, so each control still does its own default
 * processing for the same key.
 */
namespace TelsaRio
{
    using System;
    using System.Windows.Forms;

    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Checks two key codes; the first path does not stop the second comparison, because both
        /// are separate if statements rather than else-if.
        /// </summary>
        private void RequiredText_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110950))
            {
                // suppressAutoTab is set before any focus change, so it is already updated when
                // the Focus call below runs.
                suppressAutoTab = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110954) != 0;
                // Whitespace-only text counts as empty here because of Trim, so a field holding
                // only spaces is rejected too.
                if (c78f14fb50da1e3071a30aa1cf19b37d0.Text.Trim() == "")
                {
                    // Empty input shows a ZalviRen message, selects the whole text and keeps focus
                    // on the same box, so the user cannot leave it this way until it holds text.
                    ZalviRen.Show(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(199485), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(274), (ZalviRen.MessageIcon)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110958));
                    c78f14fb50da1e3071a30aa1cf19b37d0.SelectionStart = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110962);
                    c78f14fb50da1e3071a30aa1cf19b37d0.SelectionLength = c78f14fb50da1e3071a30aa1cf19b37d0.Text.Length;
                    c78f14fb50da1e3071a30aa1cf19b37d0.Focus();
                }
                else
                {
                    // Non-empty input moves on to ced0e3fea6ace2167feca21729f26436e without
                    // checking or changing its text.
                    ced0e3fea6ace2167feca21729f26436e.Focus();
                }
            }
            // The second key code ignores the field's content and jumps to cmbBranchUser.
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110966))
            {
                suppressAutoTab = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110970) != 0;
                cmbBranchUser.Focus();
            }
        }

        /// <summary>
        /// Pure focus routing: one key code goes to cd441d5727eef1261333141ec2e50a891, another to
        /// c0b18d3edd5f523e7f21c1fb3320e5240, and nothing else changes.
        /// </summary>
        private void CheckBoxNavigation_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110974))
            {
                cd441d5727eef1261333141ec2e50a891.Focus();
            }
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110978))
            {
                c0b18d3edd5f523e7f21c1fb3320e5240.Focus();
            }
        }

        /// <summary>
        /// Handles the search box: on the first key code it may run a search, then moves focus to
        /// the first visible entry field in a fixed order.
        /// </summary>
        private void SearchText_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110982))
            {
                suppressAutoTab = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110986) != 0;
                // The search runs only for non-blank text; LoadTripFares is called before
                // c85499f1d5e6569d66128d20a2c52a93a, which gets the trimmed text.
                if (cbbc41a9d0d307a61894abee44ab9abf1.Text.Trim() != "")
                {
                    LoadTripFares();
                    c85499f1d5e6569d66128d20a2c52a93a(cbbc41a9d0d307a61894abee44ab9abf1.Text.Trim());
                }
                // When the grid has no rows, focus stays in the search box, so a search that finds
                // nothing leaves the user where they typed.
                if (cd480b4ba3a81f1f8ed38275716d7c226.Rows.Count == 0)
                {
                    return;
                }
                // Priority order is c3323a802fb44f7b37ee675b8afd5b6bc, then
                // c8d54393014ca54d016aafbb3452c20dc, then ced0e3fea6ace2167feca21729f26436e; only
                // the first visible one gets focus, and its whole text is selected after focusing.
                if (c3323a802fb44f7b37ee675b8afd5b6bc.Visible)
                {
                    c3323a802fb44f7b37ee675b8afd5b6bc.Focus();
                    c3323a802fb44f7b37ee675b8afd5b6bc.SelectionStart = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110990);
                    c3323a802fb44f7b37ee675b8afd5b6bc.SelectionLength = c3323a802fb44f7b37ee675b8afd5b6bc.Text.Length;
                }
                else if (c8d54393014ca54d016aafbb3452c20dc.Visible)
                {
                    c8d54393014ca54d016aafbb3452c20dc.Focus();
                    c8d54393014ca54d016aafbb3452c20dc.SelectionStart = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110994);
                    c8d54393014ca54d016aafbb3452c20dc.SelectionLength = c8d54393014ca54d016aafbb3452c20dc.Text.Length;
                }
                else
                {
                    ced0e3fea6ace2167feca21729f26436e.Focus();
                    ced0e3fea6ace2167feca21729f26436e.SelectionStart = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(110998);
                    ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                }
            }
            // The second key code sets suppressAutoTab and goes to cmbBookingType without running
            // any search.
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111002))
            {
                suppressAutoTab = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111006) != 0;
                cmbBookingType.Focus();
            }
        }

        /// <summary>
        /// Returns the text box that should take focus after currentTextBox, or null; any exception
        /// is logged and yields null. Besides returning a box, it can call Focus on pnlSeatsMulti
        /// as a side effect.
        /// </summary>
        private TextBox GetNextFocusTextBox(string mode, TextBox currentTextBox)
        {
            TextBox nextTextBox = null;
            try
            {
                // With SetFocusOnFare off, the fare chain below may be skipped: this block either
                // returns early or falls through to the mode check if no panel match is found.
                if (!SyteVel.SetFocusOnFare)
                {
                    // If the checkbox is unchecked and fetching all pax detail is not allowed,
                    // cd3aa8053f2cda46330376264ca49bf3c is the answer regardless of mode or tag.
                    if (!cd441d5727eef1261333141ec2e50a891.Checked && !SyteVel.OS_AllowToFetchAllPaxDetail)
                    {
                        return cd3aa8053f2cda46330376264ca49bf3c;
                    }

                    // Focus goes to the panel before the search, so the panel keeps focus even
                    // when no matching control is found.
                    pnlSeatsMulti.Focus();
                    foreach (Control control in pnlSeatsMulti.Controls)
                    {
                        // Matches on runtime type equal to c684c50b5796039b57cda93f9c2dbad77's
                        // type and on a fixed Name; the first match in the panel's Controls order
                        // is returned.
                        if (control.GetType() == c684c50b5796039b57cda93f9c2dbad77.GetType()
                            && control.Name == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(199791))
                        {
                            return (TextBox)control;
                        }
                    }
                }

                // Any other mode value skips the chain entirely and the method returns null unless
                // an earlier branch returned.
                if (mode == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(199812))
                {
                    // Tag must be non-null; a null Tag throws here, which the catch logs, and the
                    // method then returns null.
                    string tag = currentTextBox.Tag.ToString();
                    // Each tag marks a position in one fixed chain:
                    // c684c50b5796039b57cda93f9c2dbad77, c97305c24bc034428b12ec2e3ec055fe9,
                    // cfd37a142f914ce5e13e843f9293e6275, ce87f1e114c80737769d9dc3fd3d219e0,
                    // c633dc173cfe8716ef6406bb2fb7ed290. The search starts at that position and
                    // picks the first box whose parsed value differs from its constant.
                    if (tag == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(19556))
                    {
                        if (AppShared.ConvertToDouble(c684c50b5796039b57cda93f9c2dbad77.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111198))
                            nextTextBox = c684c50b5796039b57cda93f9c2dbad77;
                        else if (AppShared.ConvertToDouble(c97305c24bc034428b12ec2e3ec055fe9.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111206))
                            nextTextBox = c97305c24bc034428b12ec2e3ec055fe9;
                        else if (AppShared.ConvertToDouble(cfd37a142f914ce5e13e843f9293e6275.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111214))
                            nextTextBox = cfd37a142f914ce5e13e843f9293e6275;
                        else if (AppShared.ConvertToDouble(ce87f1e114c80737769d9dc3fd3d219e0.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111222))
                            nextTextBox = ce87f1e114c80737769d9dc3fd3d219e0;
                        else if (AppShared.ConvertToDouble(c633dc173cfe8716ef6406bb2fb7ed290.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111230))
                            nextTextBox = c633dc173cfe8716ef6406bb2fb7ed290;
                    }
                    else if (tag == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(36108))
                    {
                        // Example: if c97305c24bc034428b12ec2e3ec055fe9 equals its constant but
                        // cfd37a142f914ce5e13e843f9293e6275 differs from its own,
                        // cfd37a142f914ce5e13e843f9293e6275 is returned and the later boxes are
                        // never read.
                        if (AppShared.ConvertToDouble(c97305c24bc034428b12ec2e3ec055fe9.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111238))
                            nextTextBox = c97305c24bc034428b12ec2e3ec055fe9;
                        else if (AppShared.ConvertToDouble(cfd37a142f914ce5e13e843f9293e6275.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111246))
                            nextTextBox = cfd37a142f914ce5e13e843f9293e6275;
                        else if (AppShared.ConvertToDouble(ce87f1e114c80737769d9dc3fd3d219e0.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111254))
                            nextTextBox = ce87f1e114c80737769d9dc3fd3d219e0;
                        else if (AppShared.ConvertToDouble(c633dc173cfe8716ef6406bb2fb7ed290.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111262))
                            nextTextBox = c633dc173cfe8716ef6406bb2fb7ed290;
                    }
                    else if (tag == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(36103))
                    {
                        if (AppShared.ConvertToDouble(cfd37a142f914ce5e13e843f9293e6275.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111270))
                            nextTextBox = cfd37a142f914ce5e13e843f9293e6275;
                        else if (AppShared.ConvertToDouble(ce87f1e114c80737769d9dc3fd3d219e0.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111278))
                            nextTextBox = ce87f1e114c80737769d9dc3fd3d219e0;
                        else if (AppShared.ConvertToDouble(c633dc173cfe8716ef6406bb2fb7ed290.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111286))
                            nextTextBox = c633dc173cfe8716ef6406bb2fb7ed290;
                    }
                    else if (tag == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(36113))
                    {
                        if (AppShared.ConvertToDouble(ce87f1e114c80737769d9dc3fd3d219e0.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111294))
                            nextTextBox = ce87f1e114c80737769d9dc3fd3d219e0;
                        else if (AppShared.ConvertToDouble(c633dc173cfe8716ef6406bb2fb7ed290.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111302))
                            nextTextBox = c633dc173cfe8716ef6406bb2fb7ed290;
                    }
                    else if (tag == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(11800))
                    {
                        // The last link checks only c633dc173cfe8716ef6406bb2fb7ed290; if it
                        // equals its constant, nextTextBox stays null and the fallback below
                        // applies.
                        if (AppShared.ConvertToDouble(c633dc173cfe8716ef6406bb2fb7ed290.Text.Trim()) != A.c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(111310))
                            nextTextBox = c633dc173cfe8716ef6406bb2fb7ed290;
                    }

                    // The fallback applies when no box in the chain qualified or the tag matched
                    // none of the listed strings.
                    if (nextTextBox == null)
                    {
                        // Pending-amount rights take precedence over the seat-panel and
                        // cd3aa8053f2cda46330376264ca49bf3c fallbacks.
                        if (SyteVel.RightsForSetPendingAmount)
                        {
                            nextTextBox = c9de0350cbc02b34d5d59e1be6a340a68;
                        }
                        else if (cd441d5727eef1261333141ec2e50a891.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                        {
                            // Same panel search as above; if no control matches, the loop ends and
                            // null is returned.
                            pnlSeatsMulti.Focus();
                            foreach (Control control in pnlSeatsMulti.Controls)
                            {
                                if (control.GetType() == c684c50b5796039b57cda93f9c2dbad77.GetType()
                                    && control.Name == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(199791))
                                {
                                    return (TextBox)control;
                                }
                            }
                        }
                        else
                        {
                            // Only reached when the checkbox is unchecked and fetching all pax
                            // detail is not allowed, matching the early return at the top.
                            return cd3aa8053f2cda46330376264ca49bf3c;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; the caller sees null and must handle it before calling
                // Focus.
                AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(199827) + ex.ToString());
            }
            return nextTextBox;
        }

        /// <summary>
        /// On the first key code, either runs the quick-search action or, for blank text, resets to
        /// city entry; the second key code only moves focus.
        /// </summary>
        private void QuickSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111318))
            {
                // c67fdc60b29ae4b689289b95b8f38c37d is set on every press of this key, before the
                // blank check, so both branches see the new value.
                c67fdc60b29ae4b689289b95b8f38c37d = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111322);
                if (c2ea7ff15e62dd24704036b50d6f912cc.Text.Trim() != "")
                {
                    // Calls the handler c972cd10f2cd4387f489839606126aafb directly, passing
                    // cbff256176b91179204fcbbe6cb9cc4ec as sender, so it runs the same path as
                    // when that control raises the event.
                    c972cd10f2cd4387f489839606126aafb(cbff256176b91179204fcbbe6cb9cc4ec, new EventArgs());
                }
                else
                {
                    // Blank input sets suppressAutoTab, focuses cmbFromCity, and only then calls
                    // cd81556f896a128b6fa474ff7973521ee, so that call runs with the city box
                    // already focused.
                    suppressAutoTab = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111326) != 0;
                    cmbFromCity.Focus();
                    cd81556f896a128b6fa474ff7973521ee();
                }
            }
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111330))
            {
                c31865be07ae9f07de8af5c7a035c07a8.Focus();
            }
        }

        /// <summary>
        /// One key code sends focus to c6d44d7cac3e47ffe718c57196696e507; all other keys are left
        /// to the button.
        /// </summary>
        private void FocusButton_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111334))
            {
                c6d44d7cac3e47ffe718c57196696e507.Focus();
            }
        }

        /// <summary>
        /// One key code sends focus to cd3aa8053f2cda46330376264ca49bf3c, the same box
        /// GetNextFocusTextBox returns as its fallback.
        /// </summary>
        private void FocusNextText_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111338))
            {
                cd3aa8053f2cda46330376264ca49bf3c.Focus();
            }
        }

        /// <summary>
        /// The hour, minute and AM/PM combos form a chain: hours to minutes, minutes to AM/PM or
        /// back to hours, and AM/PM back to minutes.
        /// </summary>
        private void PhoneHours_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111342))
            {
                cmbPhoneMin.Focus();
                // Each move in the chain also writes c8f774198ee30f8ace36f978cd8a157ec, after the
                // Focus call, so any focus handlers run before the field changes.
                c8f774198ee30f8ace36f978cd8a157ec = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111346);
            }
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111350))
            {
                // The second key code on the hours combo changes isArrangementBooking and
                // c8f774198ee30f8ace36f978cd8a157ec but moves no focus.
                isArrangementBooking = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111354) != 0;
                c8f774198ee30f8ace36f978cd8a157ec = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111358);
            }
        }

        /// <summary>
        /// Of the three combos, only the minutes one can move in both directions: one key code goes
        /// to cmbPhoneAMPM, the other back to cmbPhoneHours.
        /// </summary>
        private void PhoneMinutes_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111362))
            {
                cmbPhoneAMPM.Focus();
                c8f774198ee30f8ace36f978cd8a157ec = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111366);
            }
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111370))
            {
                cmbPhoneHours.Focus();
                c8f774198ee30f8ace36f978cd8a157ec = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111374);
            }
        }

        /// <summary>
        /// Only one key code is handled, returning to cmbPhoneMin; this handler never moves focus
        /// forward out of the time combos.
        /// </summary>
        private void PhoneAmPm_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111378))
            {
                cmbPhoneMin.Focus();
                c8f774198ee30f8ace36f978cd8a157ec = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(111382);
            }
        }
    }
}
