/*
 * Two background-worker handlers send the form's current journey selection (_PROP_Var) and the
 * session company to ITSDatabase.FetchAllToolTipData. They keep the result in
 * dtArrangementTypeBack, which becomes an empty table when AppShared.CheckFetchDataTable rejects
 * it. The key-press and selection handlers give the arrangement combo boxes type-ahead search.
 * Typed characters collect in a hidden text buffer, and a copy of the bound table is filtered by
 * that prefix and rebound to the combo. A placeholder row is added when nothing matches, and Enter
 * rebinds the full table. The shared keyEnter flag is set on each side of every rebinding.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        #region Worker

        /// <summary>
        /// Runs as a BackgroundWorker DoWork handler. Cancellation is checked once, before any
        /// work. A pending cancel sets e.Cancel and returns with dtArrangementTypeBack untouched.
        /// Exceptions are logged and swallowed, so the completed event sees no error and
        /// dtArrangementTypeBack keeps its previous table.
        /// </summary>
        private void GetArrangementTooltipWData(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    // Each field is copied from the form's current selection at the moment the
                    // worker runs. The start date becomes fixed year-month-day text rather than a
                    // DateTime.
                    Class.Properties.dbParameters objPars = new Class.Properties.dbParameters();
                    objPars.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    objPars.CM_CompanyID = _PROP_Var.CM_CompanyID;
                    objPars.JM_JourneyFrom = _PROP_Var.RTM_FromCityID;
                    objPars.JM_JourneyTo = _PROP_Var.RTM_ToCityID;
                    objPars.JM_JourneyStartDate = _PROP_Var.JM_JourneyStartDate.ToString("yyyy-MM-dd");
                    objPars.JM_JourneyStartTime = _PROP_Var.JM_JourneyStartTime;
                    objPars.RM_RouteID = _PROP_Var.RM_RouteID;
                    objPars.RT_RouteTimeID = _PROP_Var.RT_RouteTimeID;
                    objPars.BAM_ArrangementID = _PROP_Var.MainArragementID;
                    objPars.JM_JourneyCityTime = _PROP_Var.JM_JourneyCityTime;
                    dtArrangementTypeBack = ITSDatabase.FetchAllToolTipData(objPars);
                    // The empty branch keeps an accepted table. A rejected result is replaced by
                    // an empty DataTable, so later readers get a table with no rows rather than
                    // the rejected value.
                    if (AppShared.CheckFetchDataTable(dtArrangementTypeBack))
                    { }
                    else
                    {
                        dtArrangementTypeBack = new DataTable();
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error In GetArrangementTooltipData() " + ex.ToString());
            }
        }

        /// <summary>
        /// Has the same body as GetArrangementTooltipWData, with the same parameters, fetch call,
        /// target field dtArrangementTypeBack and log text. Whichever worker finishes last decides
        /// the table's contents.
        /// </summary>
        private void GetArrangementWholeTooltipWData(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    Class.Properties.dbParameters objPars = new Class.Properties.dbParameters();
                    objPars.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    objPars.CM_CompanyID = _PROP_Var.CM_CompanyID;
                    objPars.JM_JourneyFrom = _PROP_Var.RTM_FromCityID;
                    objPars.JM_JourneyTo = _PROP_Var.RTM_ToCityID;
                    objPars.JM_JourneyStartDate = _PROP_Var.JM_JourneyStartDate.ToString("yyyy-MM-dd");
                    objPars.JM_JourneyStartTime = _PROP_Var.JM_JourneyStartTime;
                    objPars.RM_RouteID = _PROP_Var.RM_RouteID;
                    objPars.RT_RouteTimeID = _PROP_Var.RT_RouteTimeID;
                    objPars.BAM_ArrangementID = _PROP_Var.MainArragementID;
                    objPars.JM_JourneyCityTime = _PROP_Var.JM_JourneyCityTime;
                    dtArrangementTypeBack = ITSDatabase.FetchAllToolTipData(objPars);
                    if (AppShared.CheckFetchDataTable(dtArrangementTypeBack))
                    { }
                    else
                    {
                        dtArrangementTypeBack = new DataTable();
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error In GetArrangementTooltipData() " + ex.ToString());
            }
        }
        #endregion

        #region -- Events --
        private void txtArrangementName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Letters, digits and '.' extend the search buffer, backspace (8) shortens it, and
            // Enter (13) resets the list. All other keys are ignored.
            int KeyAscii = System.Convert.ToInt32(e.KeyChar);
            try
            {
                if ((KeyAscii >= 65 && KeyAscii <= 90) | (KeyAscii >= 97 && KeyAscii <= 122) | (KeyAscii == 46) | (KeyAscii >= 48 && KeyAscii <= 57) | KeyAscii == 8)
                {
                    // Backspace drops the last character of the buffer. Any other accepted key is
                    // appended as typed, and Enter clears the buffer.
                    if (KeyAscii == 8)
                        txtArrangementTypeName.Text = txtArrangementTypeName.Text.Length > 0 ? txtArrangementTypeName.Text.Substring(0, txtArrangementTypeName.Text.Length - 1) : "";
                    else
                        txtArrangementTypeName.Text += e.KeyChar.ToString();
                    // Only a non-blank buffer triggers rebinding. A key that leaves the buffer
                    // blank, such as backspace on the last character, leaves the combo bound to
                    // its previous list.
                    if (txtArrangementTypeName.Text.Trim() != "")
                    {
                        // Filtering works on a copy, so dtArrangementType stays complete and the
                        // Enter branch can rebind the full list from it.
                        DataTable dtBind = dtArrangementType.Copy();
                        cmbArrangementType.DropDownStyle = ComboBoxStyle.DropDown;

                        if (dtBind.Rows.Count > 0)
                        {
                            // A LIKE pattern ending in * is a prefix match on the DataView. For
                            // example, a buffer of "AC" keeps only names starting with "AC".
                            // ToTable then turns the filtered view into a new table, so the
                            // Rows.Count check below counts only matching rows.
                            dtBind.DefaultView.RowFilter = "BAM_ArrangementName LIKE '" + (txtArrangementTypeName.Text) + "*'";
                            dtBind = dtBind.DefaultView.ToTable();
                        }

                        // When nothing matches, a single row with ID 0 and the text "No
                        // Arrangement Found" is bound so the list is not empty.
                        // cmbArrangementType_SelectionChangeCommitted recognises this row by its
                        // text.
                        if (dtBind.Rows.Count == 0)
                        {
                            DataRow drNoData = dtBind.NewRow();
                            drNoData["BAM_ArrangementName"] = "No Arrangement Found";
                            drNoData["BAM_ArrangementID"] = 0;
                            dtBind.Rows.Add(drNoData);
                        }
                        // keyEnter is true while the filtered table is bound and false afterwards.
                        // Setting SelectedIndex to -1 leaves no match preselected, and sending F4
                        // opens the dropdown of the focused combo so the matches show at once.
                        keyEnter = true;
                        cmbArrangementType.DataSource = dtBind;
                        cmbArrangementType.DisplayMember = "BAM_ArrangementName";
                        cmbArrangementType.ValueMember = "BAM_ArrangementID";
                        cmbArrangementType.SelectedIndex = -1;
                        System.Windows.Forms.SendKeys.Send("{F4}");
                        keyEnter = false;
                    }
                }
                else if (KeyAscii == 13)
                {
                    // Enter empties the search buffer and rebinds the unfiltered dtArrangementType
                    // with up to 11 visible items.
                    txtArrangementTypeName.Text = "";
                    keyEnter = false;
                    cmbArrangementType.DataSource = dtArrangementType;
                    cmbArrangementType.MaxDropDownItems = 11;
                    cmbArrangementType.DisplayMember = "BAM_ArrangementName";
                    cmbArrangementType.ValueMember = "BAM_ArrangementID";
                    cmbArrangementType.Refresh();
                    // Application.DoEvents lets queued window messages, including the repaint
                    // after Refresh, run before keyEnter is set and the first item is selected.
                    Application.DoEvents();
                    keyEnter = true;

                    // The first item is selected only when the rebound list has items, because
                    // setting SelectedIndex 0 on an empty combo throws.
                    if (cmbArrangementType.Items.Count > 0)
                    {                        
                        cmbArrangementType.SelectedIndex = 0;
                    }
                    System.Windows.Forms.SendKeys.Send("{F4}");
                }
                else
                { }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error In txtArrangementName_KeyPress() " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs when the user commits a choice in cmbArrangementType. The search buffer is cleared
        /// first, so the next keystroke starts a new prefix.
        /// </summary>
        private void cmbArrangementType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            txtArrangementTypeName.Text = "";
            try
            {
                // The placeholder row is detected by its display text, not its ID of 0. Choosing
                // it shows an information message and returns focus to the combo instead of
                // accepting the choice.
                if (cmbArrangementType.Text.Contains("No Arrangement Found"))
                {
                    ZalviRen.Show("No Arrangement Found, Please Select Another", "Transfer", ZalviRen.MessageIcon.Information);
                    cmbArrangementType.SelectedIndex = 0;
                    cmbArrangementType.Focus();
                }
                else
                {
                    // The chosen ID is read before rebinding, because assigning a new DataSource
                    // resets the selection. For example, picking ID 12 from a filtered list
                    // rebinds the full dtArrangementType and then reselects 12 by value. keyEnter
                    // is false during the rebinding and true afterwards.
                    int iArrangementValue = AppShared.ConvertToInt32(cmbArrangementType.SelectedValue);
                    keyEnter = false;
                    cmbArrangementType.DataSource = dtArrangementType;
                    cmbArrangementType.DisplayMember = "BAM_ArrangementName";
                    cmbArrangementType.ValueMember = "BAM_ArrangementID";
                    cmbArrangementType.MaxDropDownItems = 11;
                    cmbArrangementType.SelectedValue = iArrangementValue;
                    keyEnter = true;
                }
                
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error In cmbArrangementType_SelectionChangeCommitted() " + ex.ToString());
            }
        }

        /// <summary>
        /// Handles keys for cmbArrangementWhole. The sender's name is compared with the control's
        /// name without regard to case, so the body runs only when the event comes from that combo.
        /// The buffer is txtArrangementWholeName. Backspace and the other accepted keys update it
        /// as in txtArrangementName_KeyPress.
        /// </summary>
        private void cmbArrangementWhole_KeyPress(object sender, KeyPressEventArgs e)
        {
            int KeyAscii = System.Convert.ToInt32(e.KeyChar);
            try
            {
                string sName = (((System.Windows.Forms.ComboBox)sender)).Name.ToString().ToUpper();
                DataTable dtBind = null;
                if (sName == (cmbArrangementWhole.Name.ToString()).ToUpper())
                {
                    if ((KeyAscii >= 65 && KeyAscii <= 90) | (KeyAscii >= 97 && KeyAscii <= 122) | (KeyAscii == 46) | (KeyAscii >= 48 && KeyAscii <= 57) | KeyAscii == 8)
                    {
                        if (KeyAscii == 8)
                            txtArrangementWholeName.Text = txtArrangementWholeName.Text.Length > 0 ? txtArrangementWholeName.Text.Substring(0, txtArrangementWholeName.Text.Length - 1) : "";
                        else
                            txtArrangementWholeName.Text += e.KeyChar.ToString();
                        if (txtArrangementWholeName.Text.Trim() != "")
                        {
                            dtBind = dtArrangementWhole.Copy();
                            DataView dv = dtArrangementWhole.DefaultView;
                            // ToTable with distinct set to true keeps one row per distinct name
                            // and ID pair. For example, three source rows for the same arrangement
                            // appear once in the list. This table, not the copy above, is the one
                            // filtered.
                            dtBind = dv.ToTable(true, new String[] { "BAM_ArrangementName", "BAM_ArrangementID" });
                            if (dtBind.Rows.Count > 0)
                            {
                                dtBind.DefaultView.RowFilter = "BAM_ArrangementName LIKE '" + (txtArrangementWholeName.Text) + "*'";
                            }
                            // The filtered view is turned into a table even when there were no
                            // rows to filter. The no-match check below therefore always runs on a
                            // concrete table.
                            dtBind = dtBind.DefaultView.ToTable();
                            if (dtBind.Rows.Count == 0)
                            {
                                DataRow drNoData = dtBind.NewRow();
                                drNoData["BAM_ArrangementName"] = "No Arrangement Found";
                                drNoData["BAM_ArrangementID"] = 0;
                                dtBind.Rows.Add(drNoData);
                            }

                            // The combo is rebound only when the buffer is non-empty. The first
                            // row's ID is then selected, which is 0 when only the placeholder is
                            // present. The list is opened through DroppedDown rather than a sent
                            // F4 key.
                            if (sName == (cmbArrangementWhole.Name.ToString()).ToUpper() && txtArrangementWholeName.Text.Length > 0)
                            {
                                keyEnter = true;
                                cmbArrangementWhole.DataSource = dtBind;
                                cmbArrangementWhole.DisplayMember = "BAM_ArrangementName";
                                cmbArrangementWhole.ValueMember = "BAM_ArrangementID";
                                cmbArrangementWhole.SelectedValue = AppShared.ConvertToInt32(dtBind.Rows[0]["BAM_ArrangementID"]);
                                cmbArrangementWhole.DroppedDown = true;
                                keyEnter = true;
                            }
                        }
                    }
                    else if (KeyAscii == 13)
                    {
                        // Enter empties the buffer and rebinds the full dtArrangementWhole. No
                        // item is selected explicitly, so the combo's selection after rebinding
                        // decides what shows.
                        txtArrangementWholeName.Text = "";
                        if (sName == (cmbArrangementWhole.Name.ToString()).ToUpper())
                        {
                            keyEnter = true;
                            cmbArrangementWhole.DataSource = dtArrangementWhole;
                            cmbArrangementWhole.DisplayMember = "BAM_ArrangementName";
                            cmbArrangementWhole.ValueMember = "BAM_ArrangementID";
                            keyEnter = true;
                        }
                    }
                    else
                    { }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error In cmbArrangementWhole_KeyPress() " + ex.ToString());
            }
        }

        /// <summary>
        /// Follows the same flow as cmbArrangementWhole_KeyPress, but runs against
        /// cmbArrangementPartial and dtArrangementPartial. The typed text is collected in
        /// txtArrangementWholeName. Accepted keys are appended to that buffer as typed, including
        /// backspace, which is not treated as a deletion here.
        /// </summary>
        private void cmbArrangementPartial_KeyPress(object sender, KeyPressEventArgs e)
        {
            int KeyAscii = System.Convert.ToInt32(e.KeyChar);
            try
            {
                string sName = (((System.Windows.Forms.ComboBox)sender)).Name.ToString().ToUpper();
                DataTable dtBind = null;
                if (sName == (cmbArrangementPartial.Name.ToString()).ToUpper())
                {
                    if ((KeyAscii >= 65 && KeyAscii <= 90) | (KeyAscii >= 97 && KeyAscii <= 122) | (KeyAscii == 46) | (KeyAscii >= 48 && KeyAscii <= 57) | KeyAscii == 8)
                    {
                        txtArrangementWholeName.Text += e.KeyChar.ToString();
                        if (txtArrangementWholeName.Text.Trim() != "")
                        {
                            dtBind = dtArrangementPartial.Copy();
                            DataView dv = dtArrangementPartial.DefaultView;
                            // The list is reduced to distinct name and ID pairs, in the same way
                            // as for the whole-arrangement combo, before the prefix filter is
                            // applied.
                            dtBind = dv.ToTable(true, new String[] { "BAM_ArrangementName", "BAM_ArrangementID" });
                            if (dtBind.Rows.Count > 0)
                            {
                                dtBind.DefaultView.RowFilter = "BAM_ArrangementName LIKE '" + (txtArrangementWholeName.Text) + "*'";
                            }
                            dtBind = dtBind.DefaultView.ToTable();
                            if (dtBind.Rows.Count == 0)
                            {
                                DataRow drNoData = dtBind.NewRow();
                                drNoData["BAM_ArrangementName"] = "No Arrangement Found";
                                drNoData["BAM_ArrangementID"] = 0;
                                dtBind.Rows.Add(drNoData);
                            }

                            if (sName == (cmbArrangementPartial.Name.ToString()).ToUpper() && txtArrangementWholeName.Text.Length > 0)
                            {
                                keyEnter = true;
                                cmbArrangementPartial.DataSource = dtBind;
                                cmbArrangementPartial.DisplayMember = "BAM_ArrangementName";
                                cmbArrangementPartial.ValueMember = "BAM_ArrangementID";
                                // After rebinding, the first filtered row's ID is selected and the
                                // list is opened, just as for the whole-arrangement combo.
                                cmbArrangementPartial.SelectedValue = AppShared.ConvertToInt32(dtBind.Rows[0]["BAM_ArrangementID"]);
                                cmbArrangementPartial.DroppedDown = true;
                                keyEnter = true;
                            }
                        }
                    }
                    else if (KeyAscii == 13)
                    {
                        // Enter empties the shared buffer and rebinds the full
                        // dtArrangementPartial to the partial combo.
                        txtArrangementWholeName.Text = "";
                        if (sName == (cmbArrangementPartial.Name.ToString()).ToUpper())
                        {
                            keyEnter = true;
                            cmbArrangementPartial.DataSource = dtArrangementPartial;
                            cmbArrangementPartial.DisplayMember = "BAM_ArrangementName";
                            cmbArrangementPartial.ValueMember = "BAM_ArrangementID";
                            keyEnter = true;
                        }
                    }
                    else
                    { }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error In cmbArrangementWhole_KeyPress() " + ex.ToString());
            }
        }
        #endregion

    }
}
