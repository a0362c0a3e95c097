/*
 * Runs the seat-transfer workflow of the ITSArrangementTransfer form. A timer tick either only
 * deletes the temporary arrangement master, or, once the user confirms, writes one temporary
 * arrangement per row of c90b87c9f3bbaa4bab2c68f7a4b8a4960. Each row becomes a source and target
 * seat pair, and the matching source seat button is recolored. The passes share the fields
 * targetSeatNo, sourceSeatNo, targetArrangementId, routeTimeId, arrangementStartTime and
 * sourceArrangementId. The other handlers refill the side lists when the route or city selections
 * change, move focus on Enter, and discard temporary data when the form closes unconfirmed.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
//***********************************************************************************************************
namespace TelsaRio
{
    // *****************************************************************************************************
    /// <summary>
    /// ITSArrangementTransfer
    /// </summary>
    public partial class ITSArrangementTransfer : Form
    {
        /// <summary>
        /// Runs one transfer pass and then locks the form. The whole body sits inside a try, so an
        /// exception is written to the error log and not passed back to the message loop. In that
        /// case the lock-down steps after the branch are skipped.
        /// </summary>
        private void transferTimer_Tick(
          object _sender,
          EventArgs _e)
        {
            // Stops cf4cbfc14fe89b1c929d18091b017ae9d before any work, so that if it raises Tick,
            // this handler is not entered again while the row loop below pumps messages through
            // Application.DoEvents.
            cf4cbfc14fe89b1c929d18091b017ae9d.Stop();

            try
            {
                ccf3160353dd960442b13abf2415e7d58.Visible = 0 != 0;
                // This stays null unless the confirmed branch finds the control by name, and the
                // closing text at the end is written only when it was found.
                Control _control1 = null;
                if (!c4a660b82e3ca53af712293acc4f80293)
                {
                    string str = "";
                    if (chkFinalArrangement.Checked)
                        str = ITSMessages.getMessageText(63);
                    else
                        str = ITSMessages.getMessageText(255);
                    ZalviRen.Show(str, ITSMessages.getMessageText(6), ZalviRen.MessageIcon.Information);
                    // The delete call takes the from-city before the route, the same argument
                    // order used by the other two delete calls in this handler.
                    int _num1 = AppShared.ConvertToInt32(cmbTransferRoute.SelectedValue);
                    int _num2 = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                    DateTime _dateTime = dtpArrangementDate.Value;
                    // Every date passed to ITSDatabase in this handler is formatted with the same
                    // format string, message 95.
                    string _str = _dateTime.ToString(ITSMessages.getMessageText(95));
                    ITSDatabase.DeleteTempArrangementMaster(AppShared.Company_Id_Session,
                      _str,
                      arrangementStartTime,
                      _num2,
                      _num1,
                      routeTimeId,
                      targetArrangementId,
                      sourceArrangementId);
                }
                else
                {
                    string str = "";
                    if (chkFinalArrangement.Checked)
                        str = ITSMessages.getMessageText(441);
                    else
                        str = ITSMessages.getMessageText(448);
                    // Yes starts the row loop. No goes to the else branch, which deletes the
                    // temporary master just as the first branch does.
                    if (ZalviRen.Show(str, ITSMessages.getMessageText(6), ZalviRen.MessageButtons.YesNo,
                      ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                    {
                        GC.Collect();
                        prgArrangement.Visible = 1 != 0;
                        // One PerformStep per row means a complete pass fills the bar, while a
                        // break at the cancel prompt leaves it partly filled.
                        prgArrangement.Maximum = c90b87c9f3bbaa4bab2c68f7a4b8a4960.Rows.Count;
                        prgArrangement.Minimum = 0;
                        prgArrangement.Step = 1;
                        cf4db88dc7f5a38345dd206ff3bf9f066.Visible = 1 != 0;
                        if (pnlSourceSeats != null)
                        {
                            // Passing true to Controls.Find also searches nested containers, and
                            // only the first match is kept.
                            Control[] controlArray = Controls.Find(ITSMessages.getMessageText(72), 1 != 0);
                            if (controlArray.Length > 0)
                                _control1 = controlArray[0];
                        }

                        if (_control1 != null)
                        {
                            if (c90b87c9f3bbaa4bab2c68f7a4b8a4960.Rows.Count > 0)
                                _control1.Text = ITSMessages.getMessageText(74);
                        }

                        int _num1 = 0;
                        int _num2 = 0;
                        int _num3 = 0;
                        _num1 = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                        _num2 = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
                        _num3 = AppShared.ConvertToInt32(cmbTransferRoute.SelectedValue);
                        // The loop runs over this copy, so the rows and count it reads are a
                        // snapshot taken before the first DoEvents call.
                        DataTable _datatable1 = c90b87c9f3bbaa4bab2c68f7a4b8a4960.Copy();
                        int _num8 = 0;
                        while (_num8 < _datatable1.Rows.Count)
                        {
                            // The flag is read before each row. If the user answers Yes, the
                            // temporary master is deleted and the loop ends. If No, the flag is
                            // cleared and the current row is still processed.
                            if (c844428c92de455a7b7304b30cd3459ab)
                            {
                                string str2 = ITSMessages.getMessageText(463);
                                if (ZalviRen.Show(str2, ITSMessages.getMessageText(6), ZalviRen.MessageButtons.YesNo,
                                  ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Warning) == ZalviRen.DialogResult.Yes)
                                {
                                    GC.Collect();
                                    c844428c92de455a7b7304b30cd3459ab = 0 != 0;
                                    int _num9 = AppShared.ConvertToInt32(cmbTransferRoute.SelectedValue);
                                    int _num16 = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                                    string _str3 = dtpArrangementDate.Value.ToString(ITSMessages.getMessageText(95));
                                    ITSDatabase.DeleteTempArrangementMaster(AppShared.Company_Id_Session,
                                      _str3,
                                      arrangementStartTime,
                                      _num16,
                                      _num9,
                                      routeTimeId,
                                      targetArrangementId,
                                      sourceArrangementId);
                                    break;
                                }
                                c844428c92de455a7b7304b30cd3459ab = 0 != 0;
                            }

                            // The step happens before the row's work, so the bar counts rows
                            // started. DoEvents lets pending messages be handled between rows.
                            prgArrangement.PerformStep();
                            prgArrangement.Update();
                            Application.DoEvents();
                            // The seat column is read twice: str3 is trimmed, while targetSeatNo
                            // keeps the raw text. So for " 12" the source is "12" and the default
                            // target is " 12".
                            int _cardinal1 = AppShared.ConvertToInt32(_datatable1.Rows[_num8][ITSMessages.getMessageText(143)]);
                            string str3 = _datatable1.Rows[_num8][ITSMessages.getMessageText(29)].ToString().Trim();
                            targetSeatNo = _datatable1.Rows[_num8][ITSMessages.getMessageText(29)].ToString();
                            sourceSeatNo = str3;
                            // In final mode, the target seat is looked up instead of copied. The
                            // paid table is filtered by the source seat. If a row matches, its
                            // five numbers build a filter on the machines table, and the seat of
                            // the first matching machine row becomes the target. If either lookup
                            // finds nothing after the first match, targetSeatNo stays empty.
                            if (chkFinalArrangement.Checked)
                            {
                                DataTable dataTable1 = dtTempPaidArrangement.Copy();
                                DataTable _datatable2 = dtTempMachines.Copy();
                                // The filter is the seat text placed between two fixed fragments.
                                // ToTable then returns only the rows that match.
                                dataTable1.DefaultView.RowFilter = ITSMessages.getMessageText(79) + str3 + ITSMessages.getMessageText(80);
                                dataTable1 = dataTable1.DefaultView.ToTable();
                                if (dataTable1.Rows.Count > 0)
                                {
                                    targetSeatNo = "";
                                    sourceSeatNo = str3;
                                    int num8 = Convert.ToInt32(dataTable1.Rows[0][ITSMessages.getMessageText(97)]);
                                    int _num10 = Convert.ToInt32(dataTable1.Rows[0][ITSMessages.getMessageText(98)]);
                                    int _num11 = Convert.ToInt32(dataTable1.Rows[0][ITSMessages.getMessageText(99)]);
                                    int _num12 = Convert.ToInt32(dataTable1.Rows[0][ITSMessages.getMessageText(100)]);
                                    int _num13 = AppShared.ConvertToInt32(dataTable1.Rows[0][ITSMessages.getMessageText(101)]);
                                    DataTable dataTable2 = _datatable2;
                                    // The eleven parts alternate six fixed fragments with the five
                                    // numbers read above, in that order.
                                    string[] strArray = new string[11]
                                    {ITSMessages.getMessageText(78), num8.ToString(), ITSMessages.getMessageText(81),
                                      _num10.ToString(), ITSMessages.getMessageText(82), _num11.ToString(),
                                      ITSMessages.getMessageText(83), _num12.ToString(), ITSMessages.getMessageText(84),
                                      _num13.ToString(), ITSMessages.getMessageText(85)};
                                    string str4 = string.Concat(strArray);
                                    dataTable2.DefaultView.RowFilter = str4;
                                    _datatable2 = _datatable2.DefaultView.ToTable();
                                    if (_datatable2.Rows.Count > 0)
                                    {
                                        targetSeatNo = _datatable2.Rows[0][ITSMessages.getMessageText(29)].ToString().Trim();
                                    }
                                }
                            }

                            // These overwrite the combo values read before the loop with the row's
                            // own values, while _num3 keeps the selected route.
                            _num1 = AppShared.ConvertToInt32(_datatable1.Rows[_num8][ITSMessages.getMessageText(102)]);
                            _num2 = AppShared.ConvertToInt32(_datatable1.Rows[_num8][ITSMessages.getMessageText(103)]);
                            // The field is refreshed on every row, so a later delete call uses the
                            // target arrangement selected at that moment.
                            targetArrangementId = AppShared.ConvertToInt32(cmbTargetArrangement.SelectedValue);
                            DateTime _dateTime = dtpTransferDate.Value;
                            string str5 = _dateTime.ToString(ITSMessages.getMessageText(95));
                            string _str4 = cmbTargetTime.Text;
                            // No record is written for an empty target. For example, in final mode
                            // with no matching machine row the insert is skipped, but the seats
                            // are still refreshed and the status is still shown.
                            if (targetSeatNo != "")
                                ITSDatabase.InsertTempArrangement(AppShared.Company_Id_Session, AppShared.Branch_Id,
                                    AppShared.Branch_User_Id, str5, arrangementStartTime, _str4, _num1, _num2, _num3,
                                    routeTimeId, _cardinal1, targetSeatNo,
                                    sourceSeatNo, targetArrangementId,
                                    sourceArrangementId);
                            RefreshSeats();
                            ShowStatus(ITSMessages.getMessageText(2325));
                            // Final mode recolors the source seat. Otherwise it uses the target
                            // seat, which here is the untrimmed seat text.
                            string strSeatNo = chkFinalArrangement.Checked ? sourceSeatNo : targetSeatNo;
                            Application.DoEvents();
                            if (pnlSourceSeats != null)
                            {
                                // Enumerating by hand with Dispose in finally gives the same
                                // cleanup that foreach would.
                                IEnumerator enumerator = pnlSourceSeats.Controls.GetEnumerator();
                                try
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        Control current = (Control)enumerator.Current;
                                        if (current is System.Windows.Forms.Button)
                                        {
                                            // Three fragments are stripped from the button text
                                            // before the comparison. Only the first match is
                                            // recolored, its text is replaced by the stripped
                                            // text, and the search stops.
                                            string text = current.Text.Trim().Replace(ITSMessages.getMessageText(105), "").Replace(ITSMessages.getMessageText(1), "").Replace(ITSMessages.getMessageText(231), "");
                                            if (text == strSeatNo)
                                            {
                                                current.BackColor = AppShared.ChartSeatBackColor;
                                                current.Text = text;
                                                break;
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    IDisposable _disposable = enumerator as IDisposable;
                                    if (_disposable != null)
                                    {
                                        _disposable.Dispose();
                                    }
                                }
                            }
                            _num8++;
                        }
                    }
                    else
                    {
                        // A No answer drops the temporary master for the selected route, city,
                        // date and arrangements.
                        GC.Collect();
                        int _num14 = AppShared.ConvertToInt32(cmbTransferRoute.SelectedValue);
                        int _num15 = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                        DateTime _dateTime1 = dtpArrangementDate.Value;
                        string str6 = _dateTime1.ToString(ITSMessages.getMessageText(95));
                        ITSDatabase.DeleteTempArrangementMaster(AppShared.Company_Id_Session,
                          str6,
                          arrangementStartTime,
                          _num15,
                          _num14,
                          routeTimeId,
                          targetArrangementId,
                          sourceArrangementId);
                    }
                }

                // These steps run after every branch that finishes without an exception, including
                // a declined confirmation and the notice-only path.
                cf4db88dc7f5a38345dd206ff3bf9f066.Visible = 0 != 0;
                cf4db88dc7f5a38345dd206ff3bf9f066.Text = ITSMessages.getMessageText(2358);
                prgArrangement.Visible = 0 != 0;
                if (chkFinalArrangement.Checked)
                {
                    // Clearing the checkbox makes the next pass non-final unless the user checks
                    // it again.
                    chkFinalArrangement.Checked = 0 != 0;
                }

                if (_control1 != null)
                {
                    _control1.Text = ITSMessages.getMessageText(76);
                }

                // Four controls and both seat panels are disabled once a pass ends.
                ca2e9512e3b64756cc34a268332f5620e.Enabled = 0 != 0;
                c35211c91d26e976cfe21393b6c8a3326.Enabled = 0 != 0;
                c3f1d412125090eb43f76515512ff2d6d.Enabled = 0 != 0;
                c0b378ba94f6e0d7473977c9f38e4d777.Enabled = 0 != 0;
                pnlSourceSeats.Enabled = 0 != 0;
                pnlTargetSeats.Enabled = 0 != 0;
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is logged.
                AppShared.SetErrorLog(ITSMessages.getMessageText(2359) + ex.ToString());
            }
        }

        /// <summary>
        /// Refills both side lists after the route or city selection changes, once all three
        /// selections have positive values.
        /// </summary>
        private void SourceSelection_Changed(
          object _sender,
          EventArgs _e)
        {
            // Returns while Is_Binding is true, so changes made under that flag are ignored here.
            if (Is_Binding)
                return;
            try
            {
                int _num1 = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                int _num2 = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
                int _num3 = AppShared.ConvertToInt32(cmbTransferRoute.SelectedValue);
                // A value of zero or less in any of the three selections stops the refresh.
                if (_num1 <= 0 || _num2 <= 0 || _num3 <= 0)
                    return;
                // Is_Binding is set around copying the arrangement date into the transfer date, so
                // any handler that checks the flag, including this one, returns at once for that
                // assignment.
                Is_Binding = 1 != 0;
                dtpTransferDate.Value = dtpArrangementDate.Value;
                Is_Binding = 0 != 0;
                // The same selection is loaded twice, once with each message key, to fill both
                // sides.
                FillSideList(_num1, _num2, _num3, ITSMessages.getMessageText(107));
                FillSideList(_num1, _num2, _num3, ITSMessages.getMessageText(110));
            }
            catch (InvalidCastException _invalidCastException)
            {
                // Cast failures log only the message, while other exceptions log their full text.
                AppShared.SetErrorLog(ITSMessages.getMessageText(244) + _invalidCastException.Message);
            }
            catch (Exception _ex)
            {
                AppShared.SetErrorLog(ITSMessages.getMessageText(247) + _ex.ToString());
            }
        }

        private void Combo_KeyDown(
          object _sender,
          KeyEventArgs _e)
        {
            // Only Enter moves focus to cmbTargetArrangement, and all other keys are ignored.
            if (_e.KeyCode != Keys.Return)
                return;
            cmbTargetArrangement.Focus();
        }

        /// <summary>
        /// ITSArrangementTransfer_FormClosing
        /// </summary>
        private void ITSArrangementTransfer_FormClosing(
          object _sender,
          FormClosingEventArgs _e)
        {
            // Temporary data is discarded unless the close was confirmed.
            if (!closeConfirmed)
            {
                DiscardTempArrangement();
            }

            // The open flag is cleared on every close, whichever branch ran above.
            SyteVel.IsArrngementXFerOPEN = 0 != 0;
        }
    }
}
