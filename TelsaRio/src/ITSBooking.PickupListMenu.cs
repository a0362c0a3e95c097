/*
 * Three click handlers load pickup rows for the current booking and show them in the dgPickup
 * grid, which sits inside the gbIsAllowed group box placed over the form. Each handler fetches by
 * the session company and by the current booking's journey start date, route and route time. Each
 * then binds, lays out and styles the grid the same way. They differ only in which named columns
 * get widths, header text and visibility. An empty result shows a notice instead, and exceptions
 * thrown while the grid is being configured are shown as a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        #region tsmiAddBasicEventHandler Click Event
        private void tsmiAddBasicEventHandler_Click(Object sender, System.EventArgs e)
        {
            // The enum member is cast to int because FetchAllPickup takes the amount setting as a
            // plain integer.
            int amountDecimal = (int)AmountDecimal.NoAmount;
            // The fetch sits outside the try block, so an exception thrown here is not caught by
            // this handler's catch and propagates to the caller.
            DataTable dtPickup = ITSDatabase.FetchAllPickup(AppShared.Company_Id_Session, propCurBK.JM_JourneyStartDate, propCurBK.RM_RouteID, propCurBK.RT_RouteTimeID,amountDecimal);
            // The grid is bound only when there is at least one row. With zero rows the notice
            // below is shown, and the grid's previous contents and the group box's visibility are
            // left untouched.
            if (dtPickup.Rows.Count > 0)
            {
                try
                {
                    // The column lookups further down go by the names of the bound table's
                    // columns. If a named column is missing, the indexer yields null and setting
                    // Width throws. The catch then shows the message, and the settings after that
                    // point are not applied.
                    dgPickup.DataSource = dtPickup;
                    dgPickup.Refresh();
                    gbIsAllowed.Text = "   User: " + AppShared.Branch_UserName;
                    // The grid is 950 wide at x 6 inside a box 705 wide, so its right edge at 956
                    // lies beyond the box. Anything past the box's width is clipped by the group
                    // box.
                    gbIsAllowed.Size = new System.Drawing.Size(705, 414);
                    gbIsAllowed.Location = new System.Drawing.Point(8, 46);

                    dgPickup.Location = new System.Drawing.Point(6, 18);
                    dgPickup.Size = new System.Drawing.Size(950, 415);

                    // The box is made visible before styling is finished, and BringToFront near
                    // the end raises it above the form's other controls.
                    gbIsAllowed.Visible = true;

                    // Header colours are taken from the shared search colour and from lblHeader,
                    // so changing either of those restyles this grid too.
                    dgPickup.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                    dgPickup.ColumnHeadersDefaultCellStyle.ForeColor = lblHeader.ForeColor;

                    dgPickup.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    dgPickup.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    dgPickup.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.DimGray;
                    dgPickup.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
                    dgPickup.BackgroundColor = AppShared.SearchBackColor;
                    dgPickup.ColumnHeadersHeight = 30;
                    dgPickup.RowHeadersVisible = false;

                    // Widths are also set on the ID column, even though it is hidden just below.
                    dgPickup.Columns["MB_BookingMemberDetailsID"].Width = 30;
                    dgPickup.Columns["MB_Technology"].Width = 117;
                    dgPickup.Columns["MB_Name"].Width = 150;
                    dgPickup.Columns["MB_Age"].Width = 60;
                    dgPickup.Columns["MB_MobileNo"].Width = 110;
                    dgPickup.Columns["MB_Email"].Width = 180;

                    // The grid shows MB_Technology under "Tkt No.", MB_Name under "Conf Time" and
                    // MB_Age under "Qty". Only the header labels change; the cell values stay as
                    // the table supplies them.
                    dgPickup.Columns["MB_BookingMemberDetailsID"].Visible = false;
                    dgPickup.Columns["MB_Technology"].HeaderText = "Tkt No.";
                    dgPickup.Columns["MB_Name"].HeaderText = "Conf Time";
                    dgPickup.Columns["MB_Age"].HeaderText = "Qty";
                    dgPickup.Columns["MB_MobileNo"].Visible = true;
                    dgPickup.Columns["MB_Email"].Visible = true;
                    gbIsAllowed.BringToFront();
                    // The font is set on the group box last. The grid inherits it unless the
                    // grid's own Font has been set elsewhere.
                    gbIsAllowed.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold);	
                    
                }
                catch (System.Exception errMessage)
                {
                    // Only the exception message is shown, and the layout steps already applied
                    // stay in place.
                    System.Windows.Forms.MessageBox.Show(errMessage.Message);
                }
            }
            else
            {
                // This notice appears only when the fetch returned an empty table.
                ZalviRen.Show("No Record Found.", "Information", ZalviRen.MessageIcon.Information);
            }
        }
        #endregion
        #region tsmiAddBasicEventHandler Click Event

        /// <summary>
        /// This handler uses the same fetch and layout as the first, but sizes and labels MB_NRIC
        /// in place of MB_Technology and shows MB_Remarks in place of MB_Email.
        /// </summary>
        private void tsmiAddBasicEventHandler1_Click(Object sender, System.EventArgs e)
        {
            int amountDecimal = (int)AmountDecimal.NoAmount;
            DataTable dtPickup = ITSDatabase.FetchAllPickup(AppShared.Company_Id_Session, propCurBK.JM_JourneyStartDate, propCurBK.RM_RouteID, propCurBK.RT_RouteTimeID,amountDecimal);
            if (dtPickup.Rows.Count > 0)
            {
                try
                {
                    dgPickup.DataSource = dtPickup;
                    dgPickup.Refresh();
                    gbIsAllowed.Text = "   User: " + AppShared.Branch_UserName;
                    gbIsAllowed.Size = new System.Drawing.Size(705, 414);
                    gbIsAllowed.Location = new System.Drawing.Point(8, 46);

                    dgPickup.Location = new System.Drawing.Point(6, 18);
                    dgPickup.Size = new System.Drawing.Size(950, 415);
                    gbIsAllowed.Visible = true;

                    dgPickup.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                    dgPickup.ColumnHeadersDefaultCellStyle.ForeColor = lblHeader.ForeColor;

                    dgPickup.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    dgPickup.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    dgPickup.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.DimGray;
                    dgPickup.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
                    dgPickup.BackgroundColor = AppShared.SearchBackColor;
                    dgPickup.ColumnHeadersHeight = 30;
                    dgPickup.RowHeadersVisible = false;

                    dgPickup.Columns["MB_BookingMemberDetailsID"].Width = 30;
                    // If the fetched table has no MB_NRIC column, this line throws. Execution
                    // jumps to the catch, and the headers and visibility settings below are
                    // skipped.
                    dgPickup.Columns["MB_NRIC"].Width = 117;
                    dgPickup.Columns["MB_Name"].Width = 150;
                    dgPickup.Columns["MB_Age"].Width = 60;
                    dgPickup.Columns["MB_MobileNo"].Width = 110;
                    dgPickup.Columns["MB_Remarks"].Width = 180;

                    dgPickup.Columns["MB_BookingMemberDetailsID"].Visible = false;
                    dgPickup.Columns["MB_NRIC"].HeaderText = "Tkt No.";
                    dgPickup.Columns["MB_Name"].HeaderText = "Conf Time";
                    dgPickup.Columns["MB_Age"].HeaderText = "Qty";
                    dgPickup.Columns["MB_MobileNo"].Visible = true;
                    // MB_Remarks gets width 180 and is kept visible, matching the slot MB_Email
                    // takes in the first handler.
                    dgPickup.Columns["MB_Remarks"].Visible = true;  
                    gbIsAllowed.BringToFront();
                    gbIsAllowed.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold);
                }
                catch (System.Exception errMessage)
                {
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(errMessage.Message);
                }
            }
            else
            {
                ZalviRen.Show("No Record Found.", "Information", ZalviRen.MessageIcon.Information);
            }
        }
        #endregion

        #region tsmiAddBasicEventHandler Click Event
        /// <summary>
        /// This handler matches the first but leaves MB_Email alone, so that column keeps whatever
        /// width and visibility binding gave it.
        /// </summary>
        private void tsmiAddBasicEventHandler2_Click(Object sender, System.EventArgs e)
        {
            int amountDecimal = (int)AmountDecimal.NoAmount;
            DataTable dtPickup = ITSDatabase.FetchAllPickup(AppShared.Company_Id_Session, propCurBK.JM_JourneyStartDate, propCurBK.RM_RouteID, propCurBK.RT_RouteTimeID,amountDecimal);
            if (dtPickup.Rows.Count > 0)
            {
                try
                {
                    dgPickup.DataSource = dtPickup;
                    dgPickup.Refresh();
                    gbIsAllowed.Text = "   User: " + AppShared.Branch_UserName;
                    gbIsAllowed.Size = new System.Drawing.Size(705, 414);
                    gbIsAllowed.Location = new System.Drawing.Point(8, 46);
                    
                    dgPickup.Location = new System.Drawing.Point(6, 18);
                    dgPickup.Size = new System.Drawing.Size(950, 415);
                    gbIsAllowed.Visible = true;

                    dgPickup.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                    dgPickup.ColumnHeadersDefaultCellStyle.ForeColor = lblHeader.ForeColor;

                    dgPickup.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    dgPickup.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    dgPickup.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.DimGray;
                    dgPickup.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
                    dgPickup.BackgroundColor = AppShared.SearchBackColor;
                    dgPickup.ColumnHeadersHeight = 30;
                    dgPickup.RowHeadersVisible = false;

                    dgPickup.Columns["MB_BookingMemberDetailsID"].Width = 30;
                    dgPickup.Columns["MB_Technology"].Width = 117;
                    dgPickup.Columns["MB_Name"].Width = 150;
                    dgPickup.Columns["MB_Age"].Width = 60;
                    dgPickup.Columns["MB_MobileNo"].Width = 110;
                    // The ID column is still bound but hidden, so its value stays in each row's
                    // data without being displayed.
                    dgPickup.Columns["MB_BookingMemberDetailsID"].Visible = false;
                    dgPickup.Columns["MB_Technology"].HeaderText = "Tkt No.";
                    dgPickup.Columns["MB_Name"].HeaderText = "Conf Time";
                    dgPickup.Columns["MB_Age"].HeaderText = "Qty";
                    dgPickup.Columns["MB_MobileNo"].Visible = true;
                    gbIsAllowed.BringToFront();
                    // The same font is applied as in the other handlers, so all three views of the
                    // grid render alike.
                    gbIsAllowed.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold);
                }
                catch (System.Exception errMessage)
                {
                    System.Windows.Forms.MessageBox.Show(errMessage.Message);
                }
            }
            else
            {
                // As in the other handlers, a zero-row result shows only this notice and leaves
                // the grid unchanged.
                ZalviRen.Show("No Record Found.", "Information", ZalviRen.MessageIcon.Information);
            }
        }
        #endregion
    }
}
