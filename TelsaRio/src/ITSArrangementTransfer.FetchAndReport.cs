/*
 * Drives the arrangement-transfer form's results grid, its passenger booking report and a
 * type-ahead filter on the organisation combo. Fetch binds the shared arrangement table to the
 * grid, relabels its columns and locks both parameter group boxes; Escape on the grid unbinds it
 * and unlocks them, and Ctrl+Alt+F on the form runs the same fetch. The report link picks a
 * company-specific report file, downloads it when absent, fills the main report and its subreport
 * from two database queries and shows them in the report panel. Key presses on the organisation
 * combo build a prefix query that rebinds the combo to a filtered copy of the full list. The
 * selection handler rebinds the full list and keeps the chosen code, and the shared
 * isComboChanging flag stops these rebinds from re-entering that handler.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        // -----------------------------------------------------------------------------------------
        #region SHOW AND HIDE METHODS

        //------------------------------------------------------------------------------------------
        private void lbFetch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            // The current height is saved so it can be restored once binding and column setup have
            // run with the grid hidden and collapsed to zero height.
            int gridHeight = grdArrangementTransfer.Height;
            grdArrangementTransfer.Visible = false;
            grdArrangementTransfer.Height = 0;
            // The column names looked up below must exist in this table; an unknown name returns
            // no column and the next property access throws, and this handler has no catch.
            grdArrangementTransfer.DataSource = AppShared.DtArrangementXfer;
            Application.DoEvents();
            grdArrangementTransfer.Columns["Leader Name"].Width = 0;
            grdArrangementTransfer.Columns["Reference"].Width = 0;
            grdArrangementTransfer.Columns["Source"].Width = 0;
            grdArrangementTransfer.Columns["Service Date"].Width = 0;
            grdArrangementTransfer.Columns["Service Time"].Width = 0;
            grdArrangementTransfer.Columns["Service Name"].Width = 0;
            grdArrangementTransfer.Columns["Service Code"].Width = 0;
            grdArrangementTransfer.Columns["Destination"].Width = 0;
            grdArrangementTransfer.Columns["Pax Count"].Width = 0;
            grdArrangementTransfer.Columns["Company"].Width = 0;

            // Only the captions change from Service to Tour wording; the columns keep their data
            // names, which remain the keys for these Columns lookups.
            grdArrangementTransfer.Columns["Leader Name"].HeaderText = "Leader Name";
            grdArrangementTransfer.Columns["Service Date"].HeaderText = "Tour Date";
            grdArrangementTransfer.Columns["Service Time"].HeaderText = "Tour Time";
            grdArrangementTransfer.Columns["Service Name"].HeaderText = "Tour";
            grdArrangementTransfer.Columns["Service Code"].HeaderText = "Tour Code";
            grdArrangementTransfer.RowHeadersVisible = false;
            grdArrangementTransfer.ColumnHeadersHeight = 25;
            grdArrangementTransfer.DefaultCellStyle.Font = new Font("Verdana", 9, FontStyle.Regular);
            grdArrangementTransfer.ColumnHeadersDefaultCellStyle.Font = new Font("Verdana", 9, FontStyle.Regular);
            grdArrangementTransfer.Height = gridHeight;
            grdArrangementTransfer.Visible = true;
            grdArrangementTransfer.Focus();
            // Hiding the link and disabling both parameter group boxes freezes the inputs while
            // results are shown; Escape on the grid reverses each of these steps.
            lbFetch.Text = "End";
            lbFetch.Visible = false;
            gbOrgParams.Enabled = false;
            gbDestParams.Enabled = false;
            grdArrangementTransfer.BringToFront();
        }
        //------------------------------------------------------------------------------------------
        private void grdArrangementTransfer_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape undoes the fetch: the grid is unbound and hidden, the Fetch link returns and
            // the parameters become editable again, with focus on the organisation combo.
            if (e.KeyCode == Keys.Escape)
            {
                Application.DoEvents();
                grdArrangementTransfer.Visible = false;
                grdArrangementTransfer.DataSource = null;
                Application.DoEvents();
                lbFetch.Text = "Fetch";
                lbFetch.Visible = true;
                gbOrgParams.Enabled = true;
                gbDestParams.Enabled = true;
                cbBuOrganisation.Focus();
            }
        }
        //------------------------------------------------------------------------------------------
        private void frmArrangementTransfer_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                // Ctrl+Alt+F reuses the fetch handler with a synthetic link-click argument; that
                // handler never reads its sender or arguments.
                if (e.Alt && e.KeyCode == Keys.F)
                {
                    lbFetch_LinkClicked(lbFetch, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
                }
            }
            // Escape at form level only closes the report panel and leaves the grid alone.
            if (e.KeyCode == Keys.Escape)
            {
                if (pnlReport.Visible)
                {
                    pnlReport.Visible = false;
                }               
            }
        }
        #endregion

        //------------------------------------------------------------------------------------------
        #region REPORT

        
        //------------------------------------------------------------------------------------------
        private void lnkLoadReport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                lnkLbStatus.Text = "Loading Report.";
                Application.DoEvents();

                // Companies 464 and 559 each get their own prefixed report file, and every other
                // company gets the default; for example company 559 resolves to ReportFilePath +
                // "IT_RptPassengerBooking.rpt".
                string strFilePath = AppShared.ReportFilePath + "RptPassengerBooking.rpt";
                if (AppShared.Company_Id_Session == 464)
                {
                    strFilePath = AppShared.ReportFilePath + "BL_RptPassengerBooking.rpt";
                }
                if (AppShared.Company_Id_Session == 559)
                {
                    strFilePath = AppShared.ReportFilePath + "IT_RptPassengerBooking.rpt";
                }

                // A missing file is downloaded under its own name, the company's or the default.
                // The returned flag is not checked, so a failed download surfaces as an exception
                // further down.
                if (!File.Exists(strFilePath))
                {
                    Application.DoEvents();
                    bool downloaded = AppShared.DownloadFile(AppShared.DownloadReportUrl + Path.GetFileName(strFilePath), strFilePath);
                    Application.DoEvents();
                }

                ReportDocument repPassengerBooking = new ReportDocument();
                repPassengerBooking.FileName = strFilePath;
                // The tour date is passed to both queries as year-month-day text with no time
                // part.
                string strBookDate = dtpTourDate.Value.ToString("yyyy-MM-dd");
                DataTable dtPassengerBookingArrTransferObj = ITSDatabase.FetchPassengerBookingReport(AppShared.Company_Id_Session, AppShared.Company_Id_Session, AppShared.ConvertToInt32(cbBuOrganisation.SelectedValue), AppShared.ConvertToInt32(cbBuTest.SelectedValue), AppShared.ConvertToInt32(cbSlTestOrg.SelectedValue), AppShared.ConvertToInt32(cbSlTest.SelectedValue), strBookDate, AppShared.Branch_User_Id, pCurBookingVarsObj.PSI_IsSameDay);
                // Unlike the main query, this one takes the two supplier combos before the two
                // organisation combos and adds the fixed values 1 and 0; keep each call in step
                // with its own parameter order when editing.
                DataTable dtPassBookingArrTransSubRptObj = ITSDatabase.FetchPassengerBooking_SubReport(AppShared.Company_Id_Session, AppShared.Company_Id_Session, AppShared.ConvertToInt32(cbSlTestOrg.SelectedValue), AppShared.ConvertToInt32(cbSlTest.SelectedValue), AppShared.ConvertToInt32(cbBuOrganisation.SelectedValue), AppShared.ConvertToInt32(cbBuTest.SelectedValue), strBookDate, 1, 0, AppShared.Branch_User_Id, pCurBookingVarsObj.PSI_IsSameDay);

                // Only the main table is checked for rows; an empty subreport table still lets the
                // report show. On this return the panel stays hidden.
                if (dtPassengerBookingArrTransferObj.Rows.Count == 0)
                {
                    lnkLbStatus.Text = "No Data Found.";
                    Application.DoEvents();
                    ZalviRen.Show("Data Not Found For Specified Inputs.", "EPS Message", ZalviRen.MessageIcon.Information);
                    return;
                }
                // The panel is given the same fixed 800 by 600 size and position on every load.
                pnlReport.BringToFront();
                pnlReport.Visible = true;
                pnlReport.Size = new Size(800, 600);
                pnlReport.Location = new Point(180, 10);
                repPassengerBooking.SetDataSource(dtPassengerBookingArrTransferObj);
                ReportDocument Subrep = new ReportDocument();
                // The subreport is opened by the default file's name even when a company-specific
                // main file was chosen, so each variant must contain a subreport under that name.
                Subrep = repPassengerBooking.OpenSubreport("RptPassengerBooking-SubReport.rpt");
                Subrep.SetDataSource(dtPassBookingArrTransSubRptObj);
                crvTourTimeInventoryReport.ReportSource = repPassengerBooking;
                crvTourTimeInventoryReport.Refresh();
                repPassengerBooking.Load(strFilePath);
                lnkLbStatus.Text = "";
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // Any failure here, a failed download included, is only written to the log, and
                // the status label keeps showing "Loading Report.".
                AppShared.SetErrorLog("EX: ITSArrangementTransfer[lnkLoadReport_LinkClicked] : " + ex.ToString());
            }
        }

        #endregion

        #region COMBO CODE

        //------------------------------------------------------------------------------------------
        private void cbCorpId_Paint(object sender, EventArgs e)
        {
            try
            {
                // Sizes the drop-down to the widest Description text. Items are cast to
                // DataRowView, so the combo must be bound to a table with a Description column;
                // otherwise the cast throws and the empty catch leaves the width as it was.
                // Example: items measuring 120.0 and 185.6 pixels are truncated to 120 and 185,
                // giving DropDownWidth 185; with no items it becomes 0.
                ComboBox combo = (ComboBox)sender;
                int width = 0, largestDropDownWidth = 0;
                Graphics g = combo.CreateGraphics();
                Font f = combo.Font;
                foreach (DataRowView item in combo.Items)
                {
                    width = (int)g.MeasureString(AppShared.SafeString(item["Description"]), f).Width;
                    if (largestDropDownWidth < width)
                    {
                        largestDropDownWidth = width;
                    }
                }
                combo.DropDownWidth = largestDropDownWidth;
            }
            catch { }
        }
        private void cbSlSupplierCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            int key = Convert.ToInt32(e.KeyChar);
            try
            {               
                // Only ASCII letters, digits and backspace (8) change the query. Backspace
                // removes the last character of the query.
                if ((key >= 65 && key <= 90) || (key >= 97 && key <= 122) || (key >= 48 && key <= 57) || (key == 8))
                {
                    // Example: query "be" plus 'r' becomes "ber"; backspace turns "ber" into "be",
                    // and backspace on an empty query keeps it empty.
                    txtQueryTextBox.Text = key == 8 ? (txtQueryTextBox.Text.Length > 0 ? txtQueryTextBox.Text.Substring(0, txtQueryTextBox.Text.Length - 1) : "") : txtQueryTextBox.Text + e.KeyChar.ToString();
                    // When the query ends up blank, for instance after backspacing its last
                    // letter, the combo keeps whatever list it currently shows.
                    if (txtQueryTextBox.Text.Trim() != "")
                    {
                        // Filtering a copy leaves dtOrgComboList whole for later rebinding. Since
                        // only letters and digits reach the query, no quote can enter the
                        // RowFilter expression.
                        DataTable dt = dtOrgComboList.Copy();
                        cbBuOrganisation.DropDownStyle = ComboBoxStyle.DropDown;
                        if (dt.Rows.Count > 1)
                        {
                            // A prefix match: query "be" keeps rows whose Description starts with
                            // "be". A table with one row or none is bound unfiltered.
                            dt.DefaultView.RowFilter = "[Description] like '" + txtQueryTextBox.Text + "%'";
                            dt = dt.DefaultView.ToTable();
                        }
                        if (dt.Rows.Count == 0)
                        {
                            // The placeholder row carries SupplierCode -1, and the selection
                            // handler recognises it by its text and rejects it.
                            DataRow dr = dt.NewRow();
                            dr["Description"] = "No Org Found";
                            dr["SupplierCode"] = -1;
                            dt.Rows.Add(dr);                         
                        }
                        // The flag makes cbCorpId_SelectedIndexChanged ignore the change events
                        // fired by this rebinding and index change.
                        isComboChanging = true;
                        cbBuOrganisation.DataSource = dt;
                        cbBuOrganisation.DisplayMember = "Description";
                        cbBuOrganisation.ValueMember = "SupplierCode";
                        cbBuOrganisation.SelectedIndex = 0;
                        isComboChanging = false;
                    }
                }
                else if (key == 27)
                {
                    txtQueryTextBox.Text = "";
                    isComboChanging = true;
                    cbBuOrganisation.DataSource = dtOrgComboList;
                    cbBuOrganisation.MaxDropDownItems = 30;
                    cbBuOrganisation.DisplayMember = "Description";
                    cbBuOrganisation.ValueMember = "SupplierCode";
                    cbBuOrganisation.Refresh();
                    Application.DoEvents();
                    SendKeys.Send("%{Down}");
                    Application.DoEvents();
                    if(cbBuOrganisation.Items.Count > 1)
                    {
                        cbBuOrganisation.SelectedIndex = 1;
                    }
                   
                    isComboChanging = false;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("EX: cbCorpId_KeyPress[ITSArrangementTransfer] : " + ex.ToString());
            }
        }
        //------------------------------------------------------------------------------------------
        private void cbCorpId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes raised by the code's own rebinding are ignored; only user selections go on.
            if (isComboChanging)
            {
                return;
            }
            txtQueryTextBox.Text = "";
            try
            {
                // Selecting the placeholder is refused with the filtered list still bound; index 0
                // is then the placeholder again, since it is that list's only row.
                if (cbBuOrganisation.Text.Contains("No Org Found"))
                {
                    ZalviRen.Show("Please Select Correct Org.", "EPS Message", ZalviRen.MessageIcon.Error);
                    cbBuOrganisation.SelectedIndex = 0;
                    cbBuOrganisation.Focus();
                    return;
                }

                // The chosen code is read before the full list replaces the filtered one, then
                // selected by value. Example: a filtered row with SupplierCode 42 stays selected
                // as the row with code 42 in the full list.
                int selSupplierCode = AppShared.ConvertToInt32(cbBuOrganisation.SelectedValue);
                isComboChanging = true;
                cbBuOrganisation.DataSource = dtOrgComboList;
                cbBuOrganisation.DisplayMember = "Description";
                cbBuOrganisation.ValueMember = "SupplierCode";
                cbBuOrganisation.MaxDropDownItems = 30;
                cbBuOrganisation.SelectedValue = selSupplierCode;
                isComboChanging = false;
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("EX: cbCorpId_SelectedIndexChanged[ITSArrangementTransfer] : " + ex.ToString());
            }
        }
        #endregion
    }
}
