/*
 * Event handlers for a booking form that reset its state, steer focus and selection in its input
 * fields, and check passenger name fields for duplicates. Most handlers clear the shared flag
 * cf91f37fae7d4a05cf0e488099a06b965 and call ChangeBookingCondition or CheckEditTextbox, so an
 * edit, a focus change or a reset puts the form back into a checking condition. WarningCheck runs
 * on a given panel, shows any duplicate through ZalviRen and then returns its result.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TelsaRio.Properties;

namespace TelsaRio
{
    /// <summary>
    /// ВДК - Внутренний диалог бронирования
    /// </summary>
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Сброс состояния окна бронирования
        /// </summary>
        private void ResetBookingState(object sender, EventArgs e)
        {
            // Only a new transaction gets its destination restored to LastToId; other modes keep
            // the current city selection.
            if (transactionMode == AppShared.TransactionType.NEW)
                cmbToCity.SelectedValue = LastToId;

            c255c8b283db4ca83fbd10b20e31b2dcd.Visible = false;
            caaf3c1efece57456b223d4f01c402f1a.Visible = false;
            cfd1acef58f826ca327de855d513ea190.Visible = false;
            cb3f594851cb804c72d9f18122c97252a.Visible = false;
            c7e25204b6abc17b16a6bea382495dc94.ForeColor = Color.Red;
            c8a225f3ddfe56e7fee073c5d3f0c3c9d.Image = Properties.Resources.waiting;
            c29813e6aa6dd9505522500c606cb3336.Text = "";
            cfac1803de94c7355b2bb223b8ff265a5 = false;

            // Reset already halts the stopwatch and zeroes its elapsed time, so the following Stop
            // leaves it stopped at zero either way.
            bookingStopwatch.Reset();
            bookingStopwatch.Stop();

            cf91f37fae7d4a05cf0e488099a06b965 = false;
            // Clearing the rows removes whatever a previous pass put into this grid.
            c599657bdb61827d82baceb654d9da4ca.Rows.Clear();

            btn_ToolTip.ToolTipTitle = Resources.iconDanger;
            btn_ToolTip.SetToolTip(cmb_RouteTimeCount,"");
            // The condition change runs last, so it sees the form after every field above has been
            // reset.
            ChangeBookingCondition(sender, Resources.ConditionCheck);
        }        

        /// <summary>
        /// При получении фокуса на КРБ окне
        /// </summary>
        private void tbOpenDlgButton_GotFocus(object sender, EventArgs e)
        {
            // As soon as this control gets focus, the KeyShiftTab resource is sent through
            // SendKeys, so the keystrokes go to whichever control holds focus at that moment.
            SendKeys.Send(Resources.KeyShiftTab);
        }

        /// <summary>
        /// При получении фокуса на Поле ввода кол-ва  взрослых
        /// </summary>
        private void tb_AdultCount_GotFocus(object sender, EventArgs e)
        {
            // The whole text of c2ea7ff15e62dd24704036b50d6f912cc is selected, so the next typed
            // characters replace its value instead of being added to it.
            c2ea7ff15e62dd24704036b50d6f912cc.SelectionStart = 0;
            c2ea7ff15e62dd24704036b50d6f912cc.SelectionLength = c2ea7ff15e62dd24704036b50d6f912cc.Text.Length;

            ChangeBookingCondition(sender, Resources.ConditionCheck);
        }

        /// <summary>
        /// Нажатие клавиши в поле ввода кол-ва взрослых
        /// </summary>
        private void tb_AdultCount_ChangeTextBox(object sender, EventArgs e)
        {
            // The flag is cleared before CheckEditTextbox runs, whereas EditField_Changed clears
            // it afterwards; both leave it false.
            cf91f37fae7d4a05cf0e488099a06b965 = false;

            CheckEditTextbox(Resources.errFieldWasEdited);
        }

        /// <summary>
        /// Блокировка сетки
        /// </summary>
        private void LockController(object sender, EventArgs e)
        {
            cf91f37fae7d4a05cf0e488099a06b965 = false;
        }

        /// <summary>
        /// Изменение поля
        /// </summary>
        private void EditField_Changed(object sender, EventArgs e)
        {
            CheckEditTextbox(Resources.infoFieldEdited);
            cf91f37fae7d4a05cf0e488099a06b965 = false;
        }

        /// <summary>
        /// Выбор расписания
        /// </summary>
        private void cmb_RouteTimeCount_GotFocus(object sender, EventArgs e)
        {
            // Each time the combo box gets focus, selectedRouteTimeId is selected again, replacing
            // any value picked since.
            cmb_RouteTimeCount.SelectedValue = selectedRouteTimeId;
            cf91f37fae7d4a05cf0e488099a06b965 = false;
            ChangeBookingCondition(sender, Resources.ConditionCheck);
        }

        /// <summary>
        /// Возвращение к Расписанию/времени отправления
        /// </summary>
        private void btn_GoRecalc_Click(object sender, EventArgs e)
        {
            ChangeBookingCondition(sender, Resources.ConditionCheck);

            // Once the text is emptied its length is 0, so the selection set below is empty and
            // the caret sits at the start when focus moves there.
            c2627e1cfb6767f7df6f5569c1eb5d255.Text = "";
            c2627e1cfb6767f7df6f5569c1eb5d255.SelectionStart = 0;
            c2627e1cfb6767f7df6f5569c1eb5d255.SelectionLength = c2627e1cfb6767f7df6f5569c1eb5d255.Text.Length;
            c2627e1cfb6767f7df6f5569c1eb5d255.Focus();
        }

        /// <summary>
        /// При уходе с поля количества
        /// </summary>
        private void CountField_Leave(object sender, EventArgs e)
        {
            // A count that converts to 0 is replaced with DefaultCountValue and the message area
            // is emptied, so the field does not stay at zero after focus leaves it.
            if (AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text) == 0)
            {
                ced0e3fea6ace2167feca21729f26436e.Text = Resources.DefaultCountValue;
                Message("");
            }
            ChangeBookingCondition(sender, Resources.ConditionCheck);
        }

        /// <summary>
        /// При получении фокуса на кнопку перехода к оплате
        /// </summary>
        private void btn_whatEditField_GotFocus(object sender, EventArgs e)
        {
            ChangeBookingCondition(sender, Resources.ConditionCheck);

            //если есть обязательные поля не заполненные
            if (!suppressAutoTab)  
                SendKeys.Send(Resources.KeyShiftTab);	        //Назад
        }

        /// <summary>
        /// Проверка совпадения ФИО пассажиров на панели
        /// </summary>
        /// <param name="controls">Панель с полями пассажиров</param>
        /// <returns>Возвращает признак наличия совпадающих ФИО</returns>
        private bool WarningCheck(Panel controls)
        {
            // For each non-empty text box tagged FIO, the inner loop walks the same panel and adds
            // 2 for every text box tagged FIO whose trimmed text is equal, the box itself
            // included, so reaching 4 means one other box matches. Example: two boxes both holding
            // "X" give 2 on the self-match and 4 on the other, so fOk becomes false and sFIO is
            // "X".
            bool fOk = true;
            bool fDuplicate = controls.Name.Contains(Resources.FolderName);
            string sFIO = "";
            int nCount = 0;

            foreach (Control ctr in controls.Controls)
            {
                nCount = 0;

                if (ctr is TextBox)
                {
                    //Если попались строки с ФИО, то сравниваем
                    if (AppShared.SafeString(ctr.Tag) == Resources.FIO)
                    {
                        foreach (Control ctrDup in controls.Controls)
                        {
                            if (ctrDup is TextBox)
                            {
                                if (AppShared.SafeString(ctrDup.Tag) == Resources.FIO)
                                {
                                    if (ctr.Text.Trim() == ctrDup.Text.Trim())
                                    {
                                        if (ctrDup.Text.Trim() != "")
                                        {
                                            if (ctr.Text.Trim() != "")
                                            {
                                                if (AppShared.SafeString(ctr.Tag) == Resources.FIO)
                                                {
                                                    nCount += 2;
                                                    if (nCount == 4)
                                                    {
                                                        fOk = false;
                                                        sFIO = ctrDup.Text.Trim();
                                                        // The break leaves only the inner loop; the outer
                                                        // loop goes on, so sFIO ends up holding the last
                                                        // duplicate name found.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The warning is shown once, naming a single duplicate, before the result is returned.
            if (!fOk)
            {
                msgBoxText = Resources.textDupPass + sFIO + Resources.textEditPass;
                ZalviRen.Show(msgBoxText, Resources.textWarning, ZalviRen.MessageIcon.Warning);
            }

            // True means a duplicate was found; an empty panel or one with no equal names returns
            // false.
            return !fOk;
        }
    }
}
