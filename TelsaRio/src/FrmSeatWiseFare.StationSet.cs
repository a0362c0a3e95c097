/*
 * Handles the events of a fare form where buttons are toggled to build a selection and one fare is
 * applied to it. Each button click adds or removes its text in txtSelStationIDs, which holds a
 * bar-separated list. The apply handler reads that list back. The fare text box accepts only
 * digits, control keys and a decimal point. Applying checks the fare against the company's minimum
 * and maximum and checks every selected entry against the station column of dtSeatChart. It then
 * writes the selection, fare and ticket flags into each row of grdSeatFare. An unknown entry, like
 * cancel, clears the fields and refills the lists and grid from dtTempTable.
 */
#region NameSpaces

using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
#endregion

namespace TelsaRio
{
	public partial class FrmSeatWiseFare : System.Windows.Forms.Form
	{
        #region Events

        private void txtFare_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsSymbol(System.Convert.ToChar(142)))
            {
                e.Handled = false;
            }

            // Control keys such as backspace pass through. Any other key that is not a digit or
            // '.' is swallowed by setting Handled.
            if (!char.IsControl(e.KeyChar))
            {
                if (!char.IsDigit(e.KeyChar))
                {
                    if (e.KeyChar.ToString() != ".")
                    {
                        e.Handled = true;
                    }
                }
            }
            // A point is refused once the text is longer than 7 characters. For example,
            // "12345678" (8 characters) blocks '.', but "1234567" still takes it.
            if (e.KeyChar == '.')
            {
                if ((sender as TextBox).Text.Length > 7)
                {
                    e.Handled = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Toggles the clicked button between the hold colour and the normal chart colour. After
        /// the toggle, the button's colour tells whether its text is added to or removed from the
        /// selection list.
        /// </summary>
        private void lisButtonEvent_Click(object sender, EventArgs e)
        {
            Button d1 = (Button)sender;
            if (d1.BackColor == AppShared.HoldSeatColor)
            {
                d1.BackColor = AppShared.ChartSeatBackColor;
                d1.ForeColor = Color.Black;
            }
            else
            {
                d1.BackColor = AppShared.HoldSeatColor;
                d1.ForeColor = Color.White;
            }
            if (txtSelStationIDs.Text != "")
            {
                // Wrapping the list in bars lets each entry be matched whole. For example, "A1|B2"
                // becomes "|A1|B2|", and removing B2 replaces "|B2|" with "|", which ends as "A1".
                string stSeat = "|" + txtSelStationIDs.Text.ToString() + "|";
                // The chart colour after the toggle means the button was just deselected.
                if (d1.BackColor == AppShared.ChartSeatBackColor)
                {
                    // A list with no bar holds one entry, so deselecting clears it outright.
                    if (txtSelStationIDs.Text.Contains("|"))
                    {
                        stSeat = stSeat.Replace("|" + d1.Text.ToString() + "|", "|");
                    }
                    else
                    {
                        stSeat = "";
                    }
                }
                else
                {
                    // Selecting appends the entry. For example, "|A1|" becomes "|A1|C3|", which
                    // trims to "A1|C3".
                    stSeat = stSeat + d1.Text.ToString() + "|";
                }
                // This drops the leading bar added by the wrap, then any bars left at either end,
                // so a selection with no seats left becomes empty.
                if (stSeat.StartsWith("|"))
                {
                    stSeat = stSeat.Substring(1, stSeat.Length - 1);
                }
                stSeat = stSeat.Trim('|');

                txtSelStationIDs.Text = stSeat;
            }
            else
            {
                // When nothing is listed yet, the clicked button's text becomes the whole list.
                txtSelStationIDs.Text = d1.Text.ToString();
            }
        }

        private void cmdStationSet_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtFare.Text.Trim() != "")
                {
                    int FareAmt = AppShared.ConvertToInt32(txtFare.Text);
                    // Each bound applies only when it is above zero. For example, with a minimum
                    // of 50 and a maximum of 0, a fare of 40 is refused and 5000 passes.
                    if (ITSCompanySetting.OS_MinFare > 0 || ITSCompanySetting.OS_MaxFare > 0)
                    {
                        if (ITSCompanySetting.OS_MinFare > 0 && FareAmt < ITSCompanySetting.OS_MinFare)
                        {
                            ZalviRen.Show("Invalid Fare ! Min Fare is " + ITSCompanySetting.OS_MinFare + "",AppShared.ValidationTitle, ZalviRen.MessageIcon.Question);
                            return;
                        }
                        else if (ITSCompanySetting.OS_MaxFare > 0 && FareAmt > ITSCompanySetting.OS_MaxFare)
                        {
                            ZalviRen.Show("Invalid Fare ! Max Fare is " + ITSCompanySetting.OS_MaxFare + "",AppShared.ValidationTitle, ZalviRen.MessageIcon.Question);
                            return;
                        }
                    }
                }
                txtSelStationIDs.Text = txtSelStationIDs.Text.Trim();
                // The fare text is rewritten from its converted integer, so the zero test below
                // and the grid see that normalised value.
                txtFare.Text = (AppShared.ConvertToInt32(txtFare.Text.Trim())).ToString();
                // The two check boxes mirror the radio buttons before the zero-fare check and the
                // grid update read them.
                cbTicketReq.Checked = radFareAll.Checked;
                cbTicketStationReq.Checked = radFareForward.Checked;
                // A zero fare is refused only when the all-fare option is on and the selected-fare
                // option is off. The fare text is then highlighted for re-entry.
                if (txtFare.Text.Trim() == "0")
                {
                    if (radFareAll.Checked == true && radFareSel.Checked == false)
                    {
                        ZalviRen.Show("Please select any station !!", AppShared.ValidationTitle, ZalviRen.MessageIcon.Question);
                        this.txtFare.SelectionStart = 0;
                        this.txtFare.SelectionLength = this.txtFare.Text.Length;
                        this.txtFare.Focus();
                        return;
                    }
                }
                if (txtSelStationIDs.Text != "")
                {
                    DataTable dt_SplSeat = dtSeatChart.Copy();
                    string[] TotalSeatLayoutIds = dt_SplSeat.AsEnumerable().Select(row => row.Field<String>("station")).ToArray();
                    String[] ssStrValues = txtSelStationIDs.Text.Split('|');
                    // The entries in the selection that are not in the chart's station column are
                    // kept. Union drops duplicates, and its second operand is always empty. For
                    // example, "A1|Z9|Z9" against stations {A1, B2} gives "Z9".
                    String[] addedItemscolor = ssStrValues.Except(TotalSeatLayoutIds).Union(ssStrValues.Except(ssStrValues)).ToArray();
                    var asr = string.Join("|", addedItemscolor);
                    if (asr != "")
                    {
                        stSeatChkNo = "";
                        // stSeatNo is appended to rather than reset, so the message shows it
                        // together with the new entries.
                        stSeatNo = stSeatNo + asr + "|";
                        ZalviRen.Show(stSeatNo + " is not available !!", AppShared.ValidationTitle, ZalviRen.MessageIcon.Information);
                        radFareBackward.Checked = false;
                        txtFare.Text = "";
                        txtSelStationIDs.Text = "";
                        lisSeats2Row.Items.Clear();
                        cbTicketReq.Checked = false;
                        cbTicketStationReq.Checked = false;
                        radFareSel.Checked = false;
                        // This is the same reset sequence as cmdCancel_Click, so the form returns
                        // to its starting state after the warning.
                        GetDoorNo();
                        FillListBox(lisSeats3Row, dtTempTable.Copy(), "Row1", "RowNo", "RowNo = 1");
                        FillListBox(lisSeats1Row, dtTempTable.Copy(), "Row2", "RowNo", "RowNo = 2");
                        lisSeats3Row.SelectedIndex = -1;
                        lisSeats1Row.SelectedIndex = -1;
                        FillDatagridview(grdSeatFare, dtTempTable.Copy(), true);
                    }
                    else
                    {
                        // Every grid row gets the same selection string, fare and ticket flags,
                        // written first as 1 or 0.
                        for (int i = 0; i < grdSeatFare.Rows.Count; i++)
                        {
                            grdSeatFare.Rows[i].Cells[grdSeatFareColSeatNo.Index].Value = txtSelStationIDs.Text;
                            grdSeatFare.Rows[i].Cells[grdSeatFareColSeatFare.Index].Value = txtFare.Text;
                            grdSeatFare.Rows[i].Cells[grdSeatFareColTicketRequired.Index].Value = cbTicketReq.Checked ? 1 : 0;
                            grdSeatFare.Rows[i].Cells[grdSeatFareColTicketStationRequired.Index].Value = cbTicketStationReq.Checked ? 1 : 0;
                            // The radio buttons then override those flags with booleans. Each
                            // chained assignment also sets the matching check box.
                            if (radFareSel.Checked == true)
                            {
                                grdSeatFare.Rows[i].Cells[grdSeatFareColTicketRequired.Index].Value = cbTicketReq.Checked = false;
                                grdSeatFare.Rows[i].Cells[grdSeatFareColTicketStationRequired.Index].Value = cbTicketStationReq.Checked = false;
                            }
                            else if (radFareAll.Checked == true)
                            {
                                grdSeatFare.Rows[i].Cells[grdSeatFareColTicketRequired.Index].Value = cbTicketReq.Checked = true;
                                grdSeatFare.Rows[i].Cells[grdSeatFareColTicketStationRequired.Index].Value = cbTicketStationReq.Checked = false;
                            }
                        }
                    }
                }
                else
                {
                    // An empty selection only shows a message, and the grid is left as it was.
                    ZalviRen.Show("Please Select Any Station !!", AppShared.ValidationTitle, ZalviRen.MessageIcon.Question);
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the log and not shown to the user.
                AppShared.SetErrorLog("Error in Inner Form cmdSApply_Click(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Handling this event shows this message in place of the grid's default data-error dialog.
        /// </summary>
        private void GrdSeatFare_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            ZalviRen.Show("Invalid Cell ! ", AppShared.ValidationTitle, ZalviRen.MessageIcon.Question);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the entry fields and options, then rebuilds the door number, the two row
                // lists and the grid from dtTempTable.
                this.radFareBackward.Checked = false;
                txtFare.Text = "";
                txtSelStationIDs.Text = "";
                lisSeats2Row.Items.Clear();
                this.cbTicketReq.Checked = false;
                this.cbTicketStationReq.Checked = false;
                this.radFareSel.Checked = false;
                GetDoorNo();
                // Each fill receives its own Copy() of dtTempTable. Rows with RowNo 1 go to
                // lisSeats3Row, and rows with RowNo 2 go to lisSeats1Row.
                FillListBox(this.lisSeats3Row, dtTempTable.Copy(), "Row1", "RowNo", "RowNo = 1");
                FillListBox(this.lisSeats1Row, dtTempTable.Copy(), "Row2", "RowNo", "RowNo = 2");
                // Clearing the indices leaves no list entry preselected after the refill.
                this.lisSeats3Row.SelectedIndex = -1;
                this.lisSeats1Row.SelectedIndex = -1;
                FillDatagridview(this.grdSeatFare, dtTempTable.Copy(), true);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error in Inner Form cmdSApply_Click(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Closes the form without applying or clearing the current entries.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bgwHomeLoadSectors_DoWork(object sender, DoWorkEventArgs e)
        {

        }
    }
}
