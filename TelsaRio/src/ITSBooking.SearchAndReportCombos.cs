using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region GUI Events
        /// <summary>
        /// Select Search Type From Select Case
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSearchBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The blocking flags are re-read from Globals on every change, so they follow the
            // current global settings.
            m_bIsManualBlocking = Globals.ISONLINEBOOKINGBLOCKED;
            m_bIsSeatsBlocking = Globals.ISONLINEBOOKINGSEATSBLOCKED;
            switch (AppShared.ConvertToInt32(cmbSearchBy.SelectedValue))
            {
                case (int)AppShared.SearchByValue.JST:
                    // DOB and BNO reuse the name length, and REF and BID share the TRN length.
                    txtSearch.MaxLength = (int)AppShared.SearchLength.TKM;
                    m_SearchBy = AppShared.SearchBy.ByTicketNumber;
                    break;
                case (int)AppShared.SearchByValue.PNR:
                    txtSearch.MaxLength = (int)AppShared.SearchLength.PNR;
                    m_SearchBy = AppShared.SearchBy.BypnrNumber;
                    break;
                case (int)AppShared.SearchByValue.NAM:
                    txtSearch.MaxLength = (int)AppShared.SearchLength.NAM;
                    m_SearchBy = AppShared.SearchBy.ByPassengerName;
                    break;
                case (int)AppShared.SearchByValue.MOB:
                    txtSearch.MaxLength = (int)AppShared.SearchLength.MOB;
                    m_SearchBy = AppShared.SearchBy.ByMobileNumber;
                    break;
                case (int)AppShared.SearchByValue.DOB:
                    txtSearch.MaxLength = (int)AppShared.SearchLength.NAM;
                    m_SearchBy = AppShared.SearchBy.ByData;
                    break;
                case (int)AppShared.SearchByValue.EMA:
                    txtSearch.MaxLength = (int)AppShared.SearchLength.EMA;
                    m_SearchBy = AppShared.SearchBy.ByEmail;
                    break;
                case (int)AppShared.SearchByValue.BNO:
                    txtSearch.MaxLength = (int)AppShared.SearchLength.NAM;
                    m_SearchBy = AppShared.SearchBy.ByBusNumber;
                    break;
                case (int)AppShared.SearchByValue.REF:
                    txtSearch.MaxLength = (int)AppShared.SearchLength.TRN;
                    m_SearchBy = AppShared.SearchBy.ByReference;
                    break;
                case (int)AppShared.SearchByValue.BID:
                    txtSearch.MaxLength = (int)AppShared.SearchLength.TRN;
                    m_SearchBy = AppShared.SearchBy.ByBookingID;
                    break;
                // From here on the cases leave MaxLength at whatever the previous choice set.
                case (int)AppShared.SearchByValue.GID:
                    m_SearchBy = AppShared.SearchBy.GroupBooking;
                    break;
                case (int)AppShared.SearchByValue.APB:
                    m_SearchBy = AppShared.SearchBy.ManualBlocking;
                    break;
                case (int)AppShared.SearchByValue.ABB:
                    m_SearchBy = AppShared.SearchBy.AltEarlyInfoBoard;
                    break;
                case (int)AppShared.SearchByValue.PID:
                    m_SearchBy = AppShared.SearchBy.ByPassengerId;
                    break;
                case (int)AppShared.SearchByValue.UPD:
                    m_SearchBy = AppShared.SearchBy.UPDATE;
                    break;
                case (int)AppShared.SearchByValue.DDR:
                    m_SearchBy = AppShared.SearchBy.DDRBusOwnerhBooking;
                    break;
                case (int)AppShared.SearchByValue.VJB:
                    m_SearchBy = AppShared.SearchBy.VIEWJBSERVE;
                    break;
                case (int)AppShared.SearchByValue.VIL:
                    m_SearchBy = AppShared.SearchBy.VIEWILINES;
                    break;
                case (int)AppShared.SearchByValue.FTS:
                    m_SearchBy = AppShared.SearchBy.FilterTravelServicesBooking;
                    break;
                case (int)AppShared.SearchByValue.HBB:
                    m_SearchBy = AppShared.SearchBy.HistoryBusBooking;
                    break;
                case (int)AppShared.SearchByValue.APBN:
                    m_SearchBy = AppShared.SearchBy.APBN;
                    break;
            }
        }

        void CmbReports_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CheckBox ch = chkPickUp_MultiView;
            // The pickup checkbox shows only for report values 0, 1, 2 and 4.
            ch.Visible = ((AppShared.ConvertToInt32(CmbReports.SelectedValue) == 4)||
                 (AppShared.ConvertToInt32(CmbReports.SelectedValue) == 2) ||
                 (AppShared.ConvertToInt32(CmbReports.SelectedValue) == 1) || 
                 (AppShared.ConvertToInt32(CmbReports.SelectedValue) == 0));
        }

        private void cmbFrom_MultiView_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // When there are no route tables or rows, the destination list keeps its previous
                // contents.
                if (dsSRS.Tables.Count > 0)
                {
                    if (dsSRS.Tables[0].Rows.Count > 0)
                    {
                        dtResult = new DataTable();

                        DataTable dtExtraResult = ITSDatabase.dtExtraSubRoute.Copy();
                        if(dtExtraResult.Rows.Count > 0) {
                            // The filter is applied only when there are rows, so an empty extra
                            // table passes through unfiltered and adds nothing.
                            dtExtraResult.DefaultView.RowFilter = "iSourceOId = " + AppShared.ConvertToInt32(cmbFrom_MultiView.SelectedValue);
                            dtExtraResult = dtExtraResult.DefaultView.ToTable();
                        }

                        dtResult = dsSRS.Tables[0].Copy();
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.DefaultView.RowFilter = "iSourceOId = " + AppShared.ConvertToInt32(cmbFrom_MultiView.SelectedValue);
                        }

                        dtResult = dtResult.DefaultView.ToTable();

                        string[] strColumns = { "sDestinationOName", "iDestinationOID" };
                        // Passing true keeps only distinct destination name and ID pairs.
                        dtResult = dtResult.DefaultView.ToTable(true, strColumns);
                        DataTable result = new DataTable();
                        result = dtExtraResult.DefaultView.ToTable(true, strColumns);
                        // Neither table has a primary key, so Merge appends rows instead of
                        // matching them. The distinct ToTable that follows drops destinations
                        // found in both the extra sub-routes and the main routes.
                        result.Merge(dtResult, true, MissingSchemaAction.Ignore);

                        dtResult = result.DefaultView.ToTable(true, strColumns);

                        // The sorted view is copied into a new table so the combo binds to rows
                        // already in name order.
                        dtResult.DefaultView.Sort = "sDestinationOName";
                        dtResult = dtResult.DefaultView.ToTable();

                        cmbTo_Multiview.DataSource = dtResult;
                        cmbTo_Multiview.DisplayMember = "sDestinationOName";
                        cmbTo_Multiview.ValueMember = "iDestinationOID";
                    }
                }
            }
            catch (Exception ex) {
                // Errors are only logged, and the destination combo may be left unchanged.
                AppShared.SetErrorLog("cmbFrom_MultiView_SelectedValueChanged " + ex.ToString());
            }
        }

        private void chkPickUp_MultiView_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // While m_bPaymentFlag is set, the pickup time and m_iPickUpPt are not changed.
                if (m_bPaymentFlag)
                {
                    return; 
                }
                string sPUT = cmbPickUpPoint.Text;
                string[] strArray = null;

                char[] cDelimiter = { '-' };
                // The pickup text is split on every '-', and the second piece is shown as the
                // time. With no '-' the time label keeps its old text.
                strArray = sPUT.Split(cDelimiter);
                if (strArray.Length > 1)
                {
                    lblPickupTime_MultiView.Text = "Time : " + strArray[1].Trim();
                }

                m_iPickUpPt = AppShared.ConvertToInt32(cmbPickUpPoint.SelectedValue);
            }
            catch
            {
                return;
            }
        }

#if false // repeat: the fuller copy is in ITSBooking.CityAndRouteComboEvents.cs
        private void cmbJourneyDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Focus is moved back to the journey date combo, and the result is not used.
            bool bReturn = cmbJourneyDate.Focus();
        }
#endif


        private bool GetResultPanel(string strResult)
        {
            bool retPanel = false;
            // A single value goes straight into txtBox1 with no panel. Blank input does neither
            // and returns false.
            string[] strResults = m_strSearchValue.Split(AppShared.cDelimiter);
            if (strResults != null)
            {
                if (m_strSearchValue.Trim() != "")
                {
                    if (strResults.Length > 1)
                    {
                        pnlResult.Visible = true;
                        pnlResult.Width = 418;
                        pnlResult.Height = 186;
                        GetResultArray(strResults, strResult);
                        // The panel sits just right of pnlSearchBy and is centred on its vertical
                        // midpoint. For example, with pnlSearchBy at Y=100 and height 60, the
                        // panel's Y is 100 + 30 - 93 = 37.
                        pnlResult.Location = new Point(pnlSearchBy.Location.X + pnlSearchBy.Width,
                            pnlSearchBy.Location.Y + pnlSearchBy.Height / 2 - pnlResult.Height / 2);
                        pnlResult.BringToFront();
                        retPanel = true;
                    }
                    else
                        txtBox1.Text = m_strSearchValue;
                }
            }
            return retPanel;
        }

        private void GetResultArray(string[] aList, string strValue)
        {
            // Links from an earlier search are cleared before new ones are added.
            pnlResult.Controls.Clear();

            int xLoc = 43;
            int yLoc = 17;

            Label c = new Label();
            c.Location = new Point(xLoc, yLoc);
            c.Name = "lblResult";
            c.ForeColor = Color.White;
            c.AutoSize = true;
            c.ForeColor = Color.White;
            c.Size = new System.Drawing.Size(16, 15);
            c.Text = "\"" + strValue + "\"";
            c.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            pnlResult.Controls.Add(c);

            xLoc = 17;
            yLoc = 36;


            // The list is read in pairs, so only entries at even indexes become links and odd
            // entries are skipped. Link names therefore run lnkLabel1, lnkLabel3, lnkLabel5 and so
            // on.
            for (int iCnt = 0; iCnt < aList.Length; iCnt += 2)
            {
                LinkLabel c1 = new LinkLabel();
                c1.LinkBehavior = LinkBehavior.HoverUnderline;
                c1.LinkColor = System.Drawing.Color.White;
                c1.Location = new System.Drawing.Point(xLoc, yLoc);
                c1.Name = "lnkLabel" + (iCnt + 1);
                c1.Size = new System.Drawing.Size(16, 15);
                c1.Text = aList[iCnt];
                // Commas are removed from the shown text only; the list entry itself is left as it
                // is.
                c1.Text = c1.Text.ToString().Replace(",","");
                c1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
                c1.LinkClicked += new LinkLabelLinkClickedEventHandler(link_LinkClicked);
                c1.MouseHover += new EventHandler(link_MouseHover);
                pnlResult.Controls.Add(c1);
                // The panel grows 25 px for every link except the last pair, and Cancel adds a
                // further 35. For example, three links give 418 + 50 + 35 = 503 px.
                if (iCnt != aList.Length - 2)
                    pnlResult.Width += 25;
                // Each following link moves 6 px right on the same row.
                xLoc = c1.Location.X + 6;
                yLoc = c1.Location.Y;
            }

            LinkLabel c2 = new LinkLabel();

            c2.LinkBehavior = LinkBehavior.HoverUnderline;
            c2.LinkColor = System.Drawing.Color.Lime;
            // Cancel is placed one row (17 px) above the last link.
            c2.Location = new System.Drawing.Point(xLoc, yLoc - 17);
            c2.Name = "lnkLabel99";
            c2.Size = new System.Drawing.Size(16, 15);
            c2.Text = "Cancel";
            // Cancel shares link_LinkClicked with the result links and is the only one given a
            // Tag.
            c2.Tag = "cancel";
            c2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            c2.LinkClicked += new LinkLabelLinkClickedEventHandler(link_LinkClicked);
            pnlResult.Controls.Add(c2);
            pnlResult.Width+=35;
        }
        #endregion
    }
}
