/*
 * Handles a seat-wise fare form. Seat buttons toggle their colour and keep a comma-separated seat
 * list in txtSeatNo. OK checks the fare and copies the seat list, the fare and the ticket/online
 * flags into every row of dgFarewithSeat. Load resets the inputs, builds the layout and fills the
 * boarding list, the drop list and the grid, each from its own copy of dtData.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing;
using System.Drawing.Printing;
using System.Web;
using System.Linq;


namespace TelsaRio
{
    public partial class frmSetSeatWiseFare : Form
    {
        /// <summary>
        /// Key filter for the fare box. It cancels any key that is not a control key, a digit or
        /// the CommonCls.DECIMALVAL text, and it cancels a comma that gets that far once the box
        /// holds more than three characters.
        /// </summary>
        private void ForceNumeric(object sender, KeyPressEventArgs e)
        {
            if (Char.IsSymbol('1'))
            {
                e.Handled = true;
            }
            // Control keys stay allowed so that editing keys such as Backspace still work.
            if (!Char.IsControl(e.KeyChar)
                && !Char.IsDigit(e.KeyChar)
                && e.KeyChar.ToString() != CommonCls.DECIMALVAL)
            {
                e.Handled = true;
            }
            if (e.KeyChar == ',')
            {
                if ((sender as TextBox).Text.Length > 3)
                {
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// The button's new colour decides whether its seat is added or released, so the colour is
        /// flipped before the list is rebuilt.
        /// </summary>
        private void btnSeatNo_Click(object sender, EventArgs e)
        {
            Button cmdsender = (Button)sender;

            if (cmdsender.BackColor == AppShared.HoldSeatColor)
            {
                cmdsender.BackColor = AppShared.ChartSeatBackColor;
                cmdsender.ForeColor = Color.Black;
            }
            else
            {
                cmdsender.BackColor = AppShared.HoldSeatColor;
                cmdsender.ForeColor = Color.White;
            }

            if (txtSeatNo.Text != "")
            {
                // Wrapping the list in commas makes Replace match whole seat names only, so
                // releasing "A1" leaves "A10" untouched.
                string stringSeat = "," + txtSeatNo.Text.ToString() + ",";
                if (cmdsender.BackColor == AppShared.ChartSeatBackColor)
                {
                    // Example of a release: "A1,B2" becomes ",A1,B2,", dropping ",B2," gives
                    // ",A1," and stripping the outer commas gives "A1".
                    if (txtSeatNo.Text.Contains(","))
                    {
                        stringSeat = stringSeat.Replace("," + cmdsender.Text.ToString() + ",", ",");
                    }
                    else
                    {
                        // With no comma the text holds one seat, so a release empties it.
                        stringSeat = "";
                    }
                }
                else
                {
                    // Example of an add: "A1" becomes ",A1," plus "B2," which is ",A1,B2," and
                    // then "A1,B2" once the outer commas are stripped.
                    stringSeat = stringSeat + cmdsender.Text.ToString() + ",";
                }
                // Trim(',') strips both the leading and the trailing comma left by the wrapping.
                if (stringSeat.StartsWith(","))
                {
                    stringSeat = stringSeat.Trim(',');
                }
                txtSeatNo.Text = stringSeat;
            }
            else
            {
                // When the list is empty, the clicked seat becomes the whole list.
                txtSeatNo.Text = cmdsender.Text.ToString();
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            txtSeatNo.Text = txtSeatNo.Text.Trim();
            // The fare is rewritten as the text of its AppShared.ConvertToInt32 value. The radio
            // choice is mirrored into the checkboxes, which the row loop reads.
            txtFare.Text = AppShared.ConvertToInt32(txtFare.Text.Trim()).ToString();
            chkTicketIssue.Checked = rdoTicket.Checked;
            chkOnlineBook.Checked = rdoOnline.Checked;
            // A zero fare is rejected only for ticket issue without block-off. The whole fare text
            // is then selected for retyping.
            if (AppShared.ConvertToInt32(txtFare.Text.Trim()) == 0)
            {
                if (rdoTicket.Checked == true)
                {
                    if (!chkBlockSetOff.Checked)
                    {
                        ZalviRen.Show("Fare zero not allow in ticket issue ", "Bus", ZalviRen.MessageIcon.Warning);
                        txtFare.SelectionStart = 0;
                        txtFare.SelectionLength = txtFare.Text.Length;
                        txtFare.Focus();
                        return;

                    }
                }
            }
            if (txtSeatNo.Text != "")
            {
                // No row filter applies, so every grid row receives the same seat list and fare.
                for (int i = 0; i < dgFarewithSeat.Rows.Count; i++)
                {
                    dgFarewithSeat.Rows[i].Cells[dgSeatNo.Index].Value = txtSeatNo.Text;
                    dgFarewithSeat.Rows[i].Cells[dgFare.Index].Value = txtFare.Text;

                    dgFarewithSeat.Rows[i].Cells[dgColumnTicket.Index].Value = chkTicketIssue.Checked ? 1 : 0;
                    dgFarewithSeat.Rows[i].Cells[dgOnlineBook.Index].Value = chkOnlineBook.Checked ? 1 : 0;
                    // The 1/0 flags written just above are overwritten with booleans here.
                    // Block-off clears both flags and ticket issue sets only the ticket flag. In
                    // any other case the 1/0 values remain.
                    if (chkBlockSetOff.Checked)
                    {
                        dgFarewithSeat.Rows[i].Cells[dgColumnTicket.Index].Value = chkTicketIssue.Checked = false;
                        dgFarewithSeat.Rows[i].Cells[dgOnlineBook.Index].Value = chkOnlineBook.Checked = false;
                    }
                    else if (rdoTicket.Checked == true)
                    {
                        dgFarewithSeat.Rows[i].Cells[dgColumnTicket.Index].Value = chkTicketIssue.Checked = true;
                        dgFarewithSeat.Rows[i].Cells[dgOnlineBook.Index].Value = chkOnlineBook.Checked = false;

                    }
                }
            }
            else
            {
                ZalviRen.Show("Please select seat", "Bus", ZalviRen.MessageIcon.Error);
            }
        }
        private void dgFare_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Any grid data error shows this message box.
            ZalviRen.Show("Please select Record", "Bus", ZalviRen.MessageIcon.Error);
        }
        private void frmSetSeatWiseFare_Load(object sender, EventArgs e)
        {
            rdoButton.Checked = true;
            txtFare.Text = "";
            txtSeatNo.Text = "";
            lstAvailableSeatNo.Items.Clear();
            chkTicketIssue.Checked = false;
            chkOnlineBook.Checked = false;
            chkBlockSetOff.Checked = false;
            // Each call gets its own copy of dtData, so a change made by one consumer does not
            // reach the others. Setting SelectedIndex to 0 needs both lists to have at least one
            // item.
            BusLayout();
            GlobarFuncationByDataTable(lstbordingPoint, dtData.Copy(), "BOARDINGPOINT", AppGlobal.INSTRING.BOARDINGPOINTID, AppGlobal.INSTRING.QBOARDING_PNAME);
            GlobarFuncationByDataTable(lstDrop, dtData.Copy(), "DROPINGPOINT", AppGlobal.INSTRING.DROPPINGPOINTID, AppGlobal.INSTRING.QDROPING_PNAME);
            lstbordingPoint.SelectedIndex = 0;
            lstDrop.SelectedIndex = 0;
            this.BindGrid(dgFarewithSeat, dtData.Copy(), true);
        }
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Select only closes the form.
            Close();
        }
    }
}
