/*
 * Moves a booked seat on a seat chart to another seat by drag and drop, saves the move as a
 * temporary arrangement transfer and shows per-stop seat allocation. The seat-button mouse
 * handlers share form state: isDragging, the source and target buttons and their texts, and a
 * floating dragButton that copies the pressed seat. MouseDown records the source, MouseMove and
 * MouseEnter track the target, and MouseUp confirms the move, swaps the two buttons' appearance
 * and writes through ITSDatabase. MouseUp then reloads LoadSeatAllocation, and it restores both
 * buttons when nothing was written.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        /// <summary>
        /// Fetches allocation rows for the selected route and from-stop, using the form's
        /// serviceId, seatLayoutId, scheduleId and connectionString fields as they stand. It binds
        /// them to the grid, builds the two label texts and the totals, and sets allocatedSeats and
        /// allSeatsAllocated for other handlers to read.
        /// </summary>
        private void LoadSeatAllocation()
        {
            int routeId = AppShared.ConvertToInt32(routeComboBox.SelectedValue);
            AppShared.ConvertToInt32(serviceComboBox.SelectedValue);
            int fromStopId = AppShared.ConvertToInt32(fromStopComboBox.SelectedValue);
            AppShared.ConvertToInt32(toStopComboBox.SelectedValue);
            string journeyDate = journeyDatePicker.Value.ToString(StringTable.Get(28338));
            FormatTime(timeTextBox.Text);
            DataTable allocation = ITSDatabase.FetchArrangementRouteSeatAllocation(AppShared.Company_Id_Session, fromStopId, routeId, serviceId, journeyDate, seatLayoutId, scheduleId, connectionString);
            allocationGrid.DataSource = allocation;
            // The starting label text is chosen by comparing the row count with a table value;
            // each row then appends to it.
            string allocatedText = allocation.Rows.Count > NumberTable.Get(78622) ? "" : StringTable.Get(147641);
            string availableText = "";
            int totalAllocated = NumberTable.Get(78614);
            int totalAvailable = NumberTable.Get(78618);
            allocatedSeats = NumberTable.Get(78626);
            // The step comes from NextIndex, which is given the row count, so how many rows are
            // visited depends on that helper.
            for (int i = NumberTable.Get(78630); i < allocation.Rows.Count; i = NextIndex(i, NumberTable.Get(78718), allocation.Rows.Count))
            {
                // Each row adds one entry to each label text: the same key column paired with the
                // allocated column here and with the available column on the next line.
                allocatedText = allocatedText + allocation.Rows[i][StringTable.Get(147674)].ToString() + StringTable.Get(147699) + allocation.Rows[i][StringTable.Get(147708)].ToString() + StringTable.Get(35630);
                availableText = availableText + allocation.Rows[i][StringTable.Get(147674)].ToString() + StringTable.Get(147699) + allocation.Rows[i][StringTable.Get(147733)].ToString() + StringTable.Get(35630);
                // The filter runs on a copy so the grid's bound table keeps all its rows. The
                // filter uses the combo boxes' display text, not their ids, so it matches rows by
                // stop name.
                DataTable filtered = allocation.Copy();
                if (filtered.Rows.Count > NumberTable.Get(78682))
                {
                    filtered.DefaultView.RowFilter = StringTable.Get(147758) + fromStopComboBox.Text + StringTable.Get(20589) + toStopComboBox.Text + StringTable.Get(28025);
                    filtered = filtered.DefaultView.ToTable();
                }
                if (filtered.Rows.Count > NumberTable.Get(78710))
                {
                    // allocatedSeats takes one row's allocated value from the filtered table, so
                    // it reflects the selected stop pair rather than the total.
                    allocatedSeats = AppShared.ConvertToInt32(filtered.Rows[NumberTable.Get(78714)][StringTable.Get(147708)]);
                }
                // The totals sum over the visited rows; for example, rows allocating 4 and 6 seats
                // raise totalAllocated by 10 above its start value.
                totalAllocated += AppShared.ConvertToInt32(allocation.Rows[i][StringTable.Get(147708)]);
                totalAvailable += AppShared.ConvertToInt32(allocation.Rows[i][StringTable.Get(147733)]);
            }
            if (totalAllocated > NumberTable.Get(78722))
            {
                saveButton.Enabled = NumberTable.Get(78726) != 0;
            }
            else
            {
                saveButton.Enabled = NumberTable.Get(78730) != 0;
            }
            // The inner test gives 1 or 0 for whether totalAvailable equals a table value, and the
            // flag is true when that result equals a second table value.
            allSeatsAllocated = (totalAvailable == NumberTable.Get(78734) ? 1 : 0) == NumberTable.Get(78738);
            allocatedLabel.Text = allocatedText;
            availableLabel.Text = availableText;
        }

        /// <summary>
        /// A seat whose colour is ChartSeatBackColor is refused before isDragging is set, so no
        /// drag starts from it. A drag source must therefore have another colour, while MouseUp
        /// requires the target to have this colour.
        /// </summary>
        private void SeatButton_MouseDown(object sender, MouseEventArgs e)
        {
            Button button = sender as Button;
            try
            {
                if (button.BackColor == AppShared.ChartSeatBackColor || button.BackColor == AppShared.ChartSeatBackColor)
                {
                    dragButton.Visible = NumberTable.Get(78742) != 0;
                    string message = StringTable.Get(147787);
                    ZalviRen.Show(message, StringTable.Get(274), (ZalviRen.MessageIcon)NumberTable.Get(78746));
                    return;
                }
                isDragging = NumberTable.Get(78750) != 0;
                // dragButton's visibility is changed here only when the previous source button
                // still shows the stored source text.
                if (sourceSeatButton != null)
                {
                    if (sourceSeatText == sourceSeatButton.Text)
                    {
                        dragButton.Visible = NumberTable.Get(78754) != 0;
                    }
                }
                // dragButton copies the pressed seat's text, place, size, colours and Tag. MouseUp
                // later reads that Tag as the seat id and gives it to the target button.
                // BringToFront draws it above the seat buttons.
                sourceSeatText = button.Text;
                sourceSeatButton = button;
                dragButton.Text = button.Text;
                dragButton.Location = button.Location;
                dragButton.Size = button.Size;
                dragButton.BackColor = button.BackColor;
                dragButton.ForeColor = button.ForeColor;
                dragButton.Tag = button.Tag;
                dragButton.BringToFront();
            }
            catch
            {
            }
        }

        private void SeatButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                Button button = sender as Button;
                // While dragging, the target button is recorded only here; MouseEnter updates the
                // target text but not the button.
                targetSeatButton = button;
                targetSeatText = button.Text;
                // The seat's location is shifted by leftPanel's width and by fixed table offsets
                // before dragButton is placed.
                int x = button.Location.X + NumberTable.Get(78766) + leftPanel.Width + NumberTable.Get(78770);
                int y = button.Location.Y + NumberTable.Get(78774);
                dragButton.Location = new Point(x, y);
                dragButton.Size = button.Size;
            }
        }

        private void SeatButton_MouseLeave(object sender, EventArgs e)
        {
            // Leaving a seat resets dragButton's visibility and puts the source text back on it.
            dragButton.Visible = NumberTable.Get(78778) != 0;
            dragButton.Text = sourceSeatText;
        }

        private void SeatButton_MouseEnter(object sender, EventArgs e)
        {
            if (isDragging)
            {
                dragButton.Visible = NumberTable.Get(78782) != 0;
                targetSeatText = (sender as Button).Text;
            }
        }

        private void SeatButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (isDragging && targetSeatButton != null && (int)e.Button == NumberTable.Get(78786))
            {
                // A target whose colour differs from ChartSeatBackColor is refused with its
                // markers stripped from the shown name. isDragging stays set on this path.
                if (targetSeatButton.BackColor != AppShared.ChartSeatBackColor)
                {
                    string seatName = targetSeatText;
                    seatName = seatName.Replace(StringTable.Get(30897), "");
                    seatName = seatName.Replace(StringTable.Get(1), "");
                    seatName = seatName.Replace(StringTable.Get(17798), "");
                    string message = StringTable.Get(147868) + seatName + StringTable.Get(147889);
                    ZalviRen.Show(message, StringTable.Get(274), (ZalviRen.MessageIcon)NumberTable.Get(78790));
                    GC.Collect();
                    dragButton.Visible = NumberTable.Get(78794) != 0;
                    return;
                }
                isDragging = NumberTable.Get(78798) != 0;
                dragButton.Visible = NumberTable.Get(78802) != 0;
                // The target's new text receives each marker found in the source text, so the
                // markers follow the moved booking.
                string targetText = targetSeatText;
                if (sourceSeatText.Contains(StringTable.Get(147934)))
                {
                    targetText += StringTable.Get(30897);
                }
                if (sourceSeatText.Contains(StringTable.Get(1)))
                {
                    targetText += StringTable.Get(1);
                }
                if (sourceSeatText.Contains(StringTable.Get(17798)))
                {
                    targetText += StringTable.Get(17798);
                }
                // Only two of the three markers are stripped from sourceSeatText here, before it
                // is compared with targetSeatText and used in the question.
                sourceSeatText = sourceSeatText.Replace(StringTable.Get(30897), "");
                sourceSeatText = sourceSeatText.Replace(StringTable.Get(1), "");
                string seatChange;
                // When the stripped source text equals the target text, the question names a
                // single seat instead of a from/to pair.
                if (sourceSeatText == targetSeatText)
                {
                    seatChange = StringTable.Get(129775) + sourceSeatText + StringTable.Get(148030);
                }
                else
                {
                    seatChange = StringTable.Get(129775) + sourceSeatText + StringTable.Get(148071) + targetSeatText + StringTable.Get(3232);
                }
                string question = StringTable.Get(147941) + seatChange + StringTable.Get(148084) + transferToTextBox.Text + StringTable.Get(148099);
                // When the answer matches the table value, the handler returns with both buttons
                // unchanged. isDragging and dragButton were already reset above.
                if ((int)ZalviRen.Show(question, StringTable.Get(274), (ZalviRen.MessageButtons)NumberTable.Get(78854), (ZalviRen.MessageDefaultButton)NumberTable.Get(78858), (ZalviRen.MessageIcon)NumberTable.Get(78862)) == NumberTable.Get(78866))
                {
                    GC.Collect();
                    return;
                }
                GC.Collect();
                // These snapshots let the block at the end restore both buttons if the insert does
                // not happen or fails.
                Color sourceBackColor = sourceSeatButton.BackColor;
                object sourceTag = sourceSeatButton.Tag;
                string sourceButtonText = sourceSeatButton.Text;
                Color targetBackColor = targetSeatButton.BackColor;
                object targetTag = targetSeatButton.Tag;
                string targetButtonText = targetSeatButton.Text;
                // The source becomes a chart-coloured seat with an empty Tag. The target takes
                // dragButton's colour and Tag, which MouseDown copied from the source.
                sourceSeatButton.BackColor = AppShared.ChartSeatBackColor;
                sourceSeatButton.Tag = "";
                sourceSeatButton.Text = sourceSeatButton.Text.Replace(StringTable.Get(30897), "");
                sourceSeatButton.Text = sourceSeatButton.Text.Replace(StringTable.Get(1), "");
                targetSeatButton.Text = targetText;
                targetSeatButton.BackColor = dragButton.BackColor;
                targetSeatButton.Tag = dragButton.Tag;
                sourceSeatText = sourceSeatText.Replace(StringTable.Get(30897), "");
                sourceSeatText = sourceSeatText.Replace(StringTable.Get(1), "");
                // The seat id comes from dragButton's Tag, which is the source seat's original
                // Tag.
                int seatId = AppShared.ConvertToInt32(dragButton.Tag);
                string transferDate = transferDatePicker.Value.ToString(StringTable.Get(14208));
                int fromStopId = AppShared.ConvertToInt32(fromStopComboBox.SelectedValue);
                int toStopId = AppShared.ConvertToInt32(toStopComboBox.SelectedValue);
                int routeId = AppShared.ConvertToInt32(routeComboBox.SelectedValue);
                serviceId = AppShared.ConvertToInt32(serviceComboBox.SelectedValue);
                // UpdateSeatAllocation runs before the in-use check, so it is called even when no
                // insert follows.
                UpdateSeatAllocation(fromStopId, toStopId, routeId, serviceId);
                string departureTime = FormatTime(timeTextBox.Text);
                // The temporary arrangement is written only when no other user holds it; otherwise
                // the chart buttons are restored, nothing is saved and the allocation is
                // not reloaded.
                bool inserted = false;
                if (!IsArrangementInUse())
                {
                    inserted = ITSDatabase.InsertTempArrangement(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.Branch_User_Id, transferDate, seatLayoutId, departureTime, fromStopId, toStopId, routeId, serviceId, seatId, targetSeatText, sourceSeatText, scheduleId, connectionString);
                    // The reload recomputes allocatedSeats, which the confirm-button test below
                    // reads.
                    LoadSeatAllocation();
                    if (inserted)
                    {
                        confirmButton.Enabled = (allocatedSeats > NumberTable.Get(78870) ? 1 : 0) == NumberTable.Get(78874);
                    }
                    // After the reload, every chart-coloured button loses all three markers, so
                    // free seats show plain names.
                    if (seatPanel != null)
                    {
                        foreach (Control control in seatPanel.Controls)
                        {
                            if (control is Button)
                            {
                                if (control.BackColor == AppShared.ChartSeatBackColor || control.BackColor == AppShared.ChartSeatBackColor)
                                {
                                    string seatText = control.Text.Trim();
                                    seatText = seatText.Replace(StringTable.Get(30897), "");
                                    seatText = seatText.Replace(StringTable.Get(1), "");
                                    seatText = seatText.Replace(StringTable.Get(17798), "");
                                    control.Text = seatText;
                                }
                            }
                        }
                    }
                }
                if (!inserted)
                {
                    sourceSeatButton.BackColor = sourceBackColor;
                    sourceSeatButton.Tag = sourceTag;
                    sourceSeatButton.Text = sourceButtonText;
                    targetSeatButton.BackColor = targetBackColor;
                    targetSeatButton.Tag = targetTag;
                    targetSeatButton.Text = targetButtonText;
                    ZalviRen.Show("The seat change was not saved.", StringTable.Get(274), (ZalviRen.MessageIcon)NumberTable.Get(78790));
                }
            }
        }

        /// <summary>
        /// Queries transfer rows for the journey date, seat layout, route and service. The result
        /// is a table value chosen by whether any rows remain after filtering to the current branch
        /// and branch user.
        /// </summary>
        private bool IsArrangementInUse()
        {
            bool result = NumberTable.Get(78878) != 0;
            DataTable dataTable = ITSDatabase.CheckArrangementXfer(AppShared.Company_Id_Session, AppShared.ConvertToDateTime(journeyDatePicker.Value).ToString(StringTable.Get(30843)), seatLayoutId, AppShared.ConvertToInt32(routeComboBox.SelectedValue), serviceId);
            if (dataTable.Rows.Count > NumberTable.Get(78882))
            {
                string text = StringTable.Get(13348) + AppShared.Branch_Id + StringTable.Get(148106) + AppShared.Branch_User_Id;
                if (dataTable.Rows.Count > NumberTable.Get(78906))
                {
                    // The filter is applied only when the row count passes a table threshold;
                    // otherwise ToTable returns every row unfiltered.
                    dataTable.DefaultView.RowFilter = text;
                }
                dataTable = dataTable.DefaultView.ToTable();
                if (dataTable.Rows.Count == 0)
                {
                    result = NumberTable.Get(78910) != 0;
                }
                else
                {
                    result = NumberTable.Get(78914) != 0;
                }
            }
            return result;
        }

        private void Selection_KeyDown(object sender, KeyEventArgs e)
        {
            // A key matching the table value moves focus to the from-stop combo box.
            if ((int)e.KeyCode == NumberTable.Get(78918))
            {
                fromStopComboBox.Focus();
            }
        }
    }
}
