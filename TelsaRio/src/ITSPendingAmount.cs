/*
 * Shows the first row of a pending-amount details table in read-only labels and saves it as a
 * pending-amount record with a chosen entry type. The constructor copies the table and fills the
 * labels through FillAmountList, which also builds the entry-type list with CreateEntryType, then
 * applies theme colours. btnSave_Click takes ids from the copied table's first row, amounts back
 * from the label text and the branch id from lblHeaderSource.Tag. It passes them to
 * ITSDatabase.InsertPendingAmount and closes the form on success, so the labels carry state
 * between filling and saving.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSPendingAmount : Form
    {
        /// <summary>
        /// Holds a copy of the caller's table, so later changes to the caller's table do not alter
        /// what Save reads.
        /// </summary>
        DataTable dtDetails = new DataTable();

        public ITSPendingAmount(DataTable paraDtDetails)
        {
            InitializeComponent();
            try
            { 
                // A null argument throws here and lands in the catch below, leaving the form
                // unfilled and unthemed but still constructed.
                dtDetails = paraDtDetails.Copy();
                FillAmountList(dtDetails);

                this.BackColor = AppShared.FormBackColor;

                btnSearch.BackColor = AppShared.SearchBackColor;
                btnSave.BackColor = AppShared.SearchBackColor;
                btnClose.BackColor = btnSave.BackColor;
                btnSave.ForeColor = Color.White;

                lblHeader1.BackColor = AppShared.SearchBackColor;
                lblHeader2.BackColor = lblHeader1.BackColor;
                lblHeaderTotal.BackColor = lblHeader1.BackColor;
                lblSubFooter.BackColor = lblHeaderTotal.BackColor;
                
                // Only direct children of the form are visited. Labels whose Tag is not
                // "FormHeader" (compared case-insensitively) get white text under theme 7 and
                // black otherwise, while the tagged value boxes keep their designer colours.
                foreach (Control Lctrl in this.Controls)
                {
                    if(Lctrl is Label)
                    {
                        if (AppShared.SafeString((Lctrl as Label).Tag).ToUpper() != "FormHeader".ToUpper())
                        {
                            if (SyteVel.ThemeID == 7)                            
                                Lctrl.ForeColor = Color.White;
                            else
                                Lctrl.ForeColor = Color.Black;
                        }
                    }
                }

                // These four captions are set after the loop so that they end up white whatever
                // the theme.
                lblHeader1.ForeColor = Color.White;
                lblHeader2.ForeColor = lblHeader1.ForeColor;
                lblHeaderTotal.ForeColor = lblHeader1.ForeColor;
                lblSubFooter.ForeColor = lblHeaderTotal.ForeColor;

                lblHeaderCollAmt.ForeColor = Color.Black;
                lblHeaderBalance.ForeColor = lblHeaderCollAmt.ForeColor;
                lblHeaderPendingAmt.ForeColor = lblHeaderCollAmt.ForeColor;
                // lblHeaderColl is tagged FormHeader and skipped by the loop, so this copies its
                // designer colour, black.
                lblHeaderSource.ForeColor = lblHeaderColl.ForeColor;
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Problem in opening Pending Amount Form " + ex.ToString());
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // With an empty table nothing is saved.
            if (dtDetails.Rows.Count > 0)
            {
                int iEntry_Id = 0;
                int iBranch_Id = 0;
                int iBranch_User_Id = 0;
                int iElement_Id = 0;
                int iColor_Box_Id = 0;
                string sSource = "";
                int iCaseExp = 0;
                int iUolExp = 0;

                double dAmount = 0;
                double dCrate = 0;
                double dColAmt = 0;

                int iPending_Type = 0;
                iEntry_Id = AppShared.ConvertToInt32(dtDetails.Rows[0]["Entry_Id"]);   
                iElement_Id = AppShared.ConvertToInt32(dtDetails.Rows[0]["Element_Id"]);
                iCaseExp = AppShared.ConvertToInt32(dtDetails.Rows[0]["Case_Id"]);
                iUolExp = AppShared.ConvertToInt32(dtDetails.Rows[0]["Uom_Id"]);
                iColor_Box_Id = AppShared.ConvertToInt32(dtDetails.Rows[0]["Color_Box_Id"]);

                iBranch_Id = AppShared.Branch_Id;
                iBranch_User_Id = AppShared.Branch_User_Id;
                // This is the Branch_Id string that FillAmountList stored in the tag, not the
                // displayed source text. It stays empty if that lookup failed.
                sSource = AppShared.SafeString(lblHeaderSource.Tag);
                // The amounts are parsed back from the "0.00" label text, so they are rounded to
                // two places: a Pending of 7.126 is shown as "7.13" and saved as 7.13.
                dAmount = AppShared.ConvertToDouble(lblHeaderPendingAmt.Text);
                // The crate value sent is always 1.
                dCrate = (1 * 1);
                dColAmt = AppShared.ConvertToDouble(lblHeaderCollAmt.Text);

                // This is 123 or 234, the Id values built in CreateEntryType.
                iPending_Type = AppShared.ConvertToInt32(cboEntryType.SelectedValue);

                bool bStatus = ITSDatabase.InsertPendingAmount(iEntry_Id, iBranch_Id, iBranch_User_Id,
                            iElement_Id, iColor_Box_Id, sSource, iCaseExp, iUolExp, dAmount, dCrate,
                            dColAmt, iPending_Type);
                // When the insert returns false, no message is shown and the form stays open.
                if (bStatus)
                {
                    ZalviRen.Show("Saved successfully", "Pending Amount", ZalviRen.MessageIcon.Information);
                    btnClose_Click(btnClose, new EventArgs());
                }
                
            }
        }

        private void FillAmountList(DataTable dtAmtDetails)
        {
            // With no rows the labels stay blank and the entry-type list is never bound.
            if (dtAmtDetails.Rows.Count > 0 )
            {
                DataRow row = dtAmtDetails.Rows[0];
                lblHeaderReceipt.Text = AppShared.SafeString(row["Entry_No"]);
                lblHeaderElem.Text = AppShared.SafeString(row["Element_Name"]);
                // Only Source and Branch_Id are guarded, so missing columns just leave them unset.
                // A missing column further down throws to the constructor's catch, which skips the
                // rest of the filling and the theming.
                try
                {
                    lblHeaderSource.Text = AppShared.SafeString(row["Source"]);
                    lblHeaderSource.Tag = AppShared.SafeString(row["Branch_Id"]);
                }
                catch
                {                    
                }
                lblHeaderColor.Text = AppShared.SafeString(row["Color_Box"]);
                lblHeaderColl.Text = AppShared.SafeString(row["Bank_Account"]);
                lblHeaderTranDate.Text = AppShared.SafeString(row["Tran_Date"]);
                lblHeaderUOM.Text = AppShared.SafeString(row["UOM"]);
                lblHeaderCrate.Text = AppShared.SafeString(row["Crate"]);
                lblHeaderAmount.Text = AppShared.SafeString(row["Cash"]);
                lblHeaderPaid.Text = AppShared.SafeString(row["Paid"]);
                lblHeaderPending.Text = AppShared.ConvertToDouble(row["Pending"]).ToString("0.00");
                lblHeaderCase.Text = AppShared.SafeString(row["Case"]);
                lblHeaderPend.Text = AppShared.SafeString(row["Pend"]);
                // Pending is shown twice, and this copy is the one Save reads as the amount.
                lblHeaderPendingAmt.Text = AppShared.ConvertToDouble(row["Pending"]).ToString("0.00");
                lblHeaderBalance.Text = AppShared.ConvertToDouble(row["Balance"]).ToString("0.00");
                lblHeaderCollAmt.Text = AppShared.ConvertToDouble(row["Coll_Amount"]).ToString("0.00");

                CreateEntryType();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CreateEntryType()
        {
            // Builds a table with two fixed options whose Id column supplies the value that Save
            // sends as the pending type.
            DataTable dtEntry = new DataTable();
            dtEntry.Columns.Add("Display_Text", typeof(string));
            DataColumn col_Id = dtEntry.Columns.Add("Id", typeof(int));

            int iCounter = 2;

            DataRow dr = null;
            dr = dtEntry.NewRow();
            dr["Display_Text"] = "Fresh Amount";
            dr["Id"] = 123;
            iCounter = iCounter + 1;
            dtEntry.Rows.Add(dr);

            dr = dtEntry.NewRow();
            dr["Display_Text"] = "Followup Amount";
            dr["Id"] = 234;
            iCounter = iCounter + 1;
            dtEntry.Rows.Add(dr);

            cboEntryType.DataSource = dtEntry;
            cboEntryType.DisplayMember = "Display_Text";
            cboEntryType.ValueMember = "Id";
            // ValueMember is set first so this value is matched against Id, which preselects
            // "Fresh Amount".
            cboEntryType.SelectedValue = 123;
        }
    }
}
