/*
 * Saves, cancels and closes a route transfer form, and sets the keyboard focus order and the
 * header's pressed look. Saving reads six ids from the combo boxes and asks for confirmation. It
 * then gets source and target arrangement ids through LoadTripArrangement and passes everything to
 * ITSDatabase.UpdateRouteTransfer. The requestsPending field links the handlers: saving clears it
 * on success, while cancelling and closing call ITSDatabase.DeleteTempRouteTransfer only while it
 * is still set. Each Close call here is preceded by setting SyteVel.IsRouteXFerOPEN to true.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        #region Methods

        /// <summary>
        /// Collects the form's selections, confirms with the user and writes the transfer. On
        /// success it either closes the form or resets the panels so another transfer can be
        /// edited.
        /// </summary>
        private void btnSaveRouteTransfer_Click(object sender, EventArgs e)
        {
            try
            {
                int intRouteAmID;
                int intRouteType;
                int intSendTypeID;
                int intPlateSendID;
                int intDriverID;
                int intRouteStatus;
                int intTmpRouteAmID;
                int intTmpPlateSendID;
                int intReturn;
                string strReturn;
                // Both dates are turned into strings with AppShared.DBDateFormat, so they reach
                // the database in the format used everywhere else in this class.
                string strDateRoute = dtpSourceDate.Value.ToString(AppShared.DBDateFormat);
                string strDateTimeRoute = dtpTargetDate.Value.ToString(AppShared.DBDateFormat);
                intRouteAmID = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                intRouteType = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
                intSendTypeID = AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);
                intPlateSendID = AppShared.ConvertToInt32(cmbTargetRoute.SelectedValue);
                intDriverID = AppShared.ConvertToInt32(cmbSourceTime.SelectedValue);
                intRouteStatus = AppShared.ConvertToInt32(cmbTargetTime.SelectedValue);

                // Button2 is the default, so pressing Enter answers No and closes the form without
                // saving.
                var msgResult = ZalviRen.Show(
                                  "Do you want to save XFER TERM changes?",
                                  AppShared.DisplayApplicationTitle,
                                  ZalviRen.MessageButtons.YesNo,
                                  ZalviRen.MessageDefaultButton.Button2,
                                  ZalviRen.MessageIcon.Question);

                // Processes pending window messages so the dialog's area is repainted before the
                // database work starts.
                Application.DoEvents();

                if (msgResult == ZalviRen.DialogResult.No)
                {
                    closeConfirmed = false;

                    SyteVel.IsRouteXFerOPEN = true;
                    this.Close();
                    return;
                }

                // LoadTripArrangement's result is taken from sourceArrangementId right after the
                // call. The next call writes targetArrangementId, so each id must be read before
                // any later call can overwrite it.
                LoadTripArrangement(intRouteAmID, intRouteType, intSendTypeID, intDriverID, AppConstants.ROUTE_TRANSFER);
                intTmpRouteAmID = sourceArrangementId;

                LoadTripArrangement(intRouteAmID, intRouteType, intPlateSendID, intRouteStatus, AppConstants.ROUTE_TRANSFER_TO);
                intTmpPlateSendID = targetArrangementId;

                intReturn = 0;
                strReturn = "";

                // A zero intReturn counts as failure even if blnComplete is true. In that case
                // strReturn may hold a message framed by "|" characters.
                bool blnComplete = ITSDatabase.UpdateRouteTransfer(AppShared.Company_Id_Session, AppShared.Branch_User_Id,
                                                intRouteAmID, intRouteType, strDateRoute, strDateTimeRoute, intSendTypeID,
                                                intPlateSendID, intDriverID, intRouteStatus, intTmpRouteAmID, intTmpPlateSendID,
                                                out intReturn, out strReturn);

                if (intReturn == 0)
                {
                    // IF it output string is not empty, then it contain Error Message
                    if (strReturn.StartsWith("|"))
                    {
                        // Strips one leading and one trailing "|". For example, "|abc|" becomes
                        // "abc". If the value is just "|", it becomes "", and the error box then
                        // adds no second line.
                        strReturn = strReturn.Substring(1);
                    }

                    if (strReturn.EndsWith("|"))
                    {
                        strReturn = strReturn.Remove(strReturn.Length - 1);
                    }

                    ZalviRen.Show("An error has occurred while updating XFER TERM." +
                                    ((strReturn != "") ? "\n" + strReturn : ""), AppShared.DisplayApplicationTitle,
                                    ZalviRen.MessageIcon.Error);
                    // Ends here after a failure, leaving requestsPending unchanged so that closing
                    // or cancelling still runs the delete. A nonzero intReturn with blnComplete
                    // false falls through both branches and shows nothing.
                    return;
                }

                //Update Route Transfer successfully
                if (blnComplete)
                {
                    // Clearing the flag stops FormClosed and CheckCancelTransfer from calling
                    // DeleteTempRouteTransfer for a transfer that was just saved.
                    requestsPending = false;

                    // Here Button1 (Yes) is the default, which favours staying on the form for
                    // another edit.
                    msgResult = ZalviRen.Show("Do you want to edit another XFER TERM?",
                                  AppShared.DisplayApplicationTitle,
                                  ZalviRen.MessageButtons.YesNo,
                                  ZalviRen.MessageDefaultButton.Button1,
                                  ZalviRen.MessageIcon.Question);
                    Application.DoEvents();

                    if (msgResult == ZalviRen.DialogResult.No)
                    {
                        closeConfirmed = false;

                        SyteVel.IsRouteXFerOPEN = true;
                        this.Close();
                        return;
                    }

                    Application.DoEvents();

                    // Empties the child controls of four containers so the next load starts from
                    // blank panels.
                    c3f1d412125090eb43f76515512ff2d6d.Controls.Clear();
                    cee65414a0d8d190539ff9ea631718360.Controls.Clear();
                    Application.DoEvents();

                    c0b378ba94f6e0d7473977c9f38e4d777.Controls.Clear();
                    cd20ee5f7141c3aac2b89780c8ecb4679.Controls.Clear();

                    // Re-enables the controls that the next edit needs, including btnShowTarget,
                    // which cbbRouteTransferDriver_SelectedValueChanged disables.
                    ca2e9512e3b64756cc34a268332f5620e.Enabled = true;
                    btnSaveEntry.Enabled = true;
                    c35211c91d26e976cfe21393b6c8a3326.Enabled = true;
                    btnShowTarget.Enabled = true;

                    Application.DoEvents();
                    // Calling the source and target show handlers directly reloads both sides with
                    // the current combo values, as if both buttons had been clicked.
                    btnShowSource_Click(btnShowSource, new EventArgs());

                    Application.DoEvents();
                    btnShowTarget_Click(btnShowTarget, new EventArgs());
                }

            }
            catch (Exception ex)
            {
                // The log gets the full exception text, while the user sees only a generic
                // message.
                AppShared.SetErrorLog("ERROR: SaveRouteTransfer\n" + ex.ToString());
                ZalviRen.Show("An error has occurred while updating XFER TERM.", AppShared.DisplayApplicationTitle,
                                ZalviRen.MessageIcon.Error);
            }

        }

        /// <summary>
        /// Asks CheckCancelTransfer whether to cancel and closes the form only if it returns true
        /// through closeConfirmed.
        /// </summary>
        private void btnCancelRouteTransfer_Click(object sender, EventArgs e)
        {
            closeConfirmed = true;

            // closeConfirmed is an out argument, so the true assigned just above is always
            // replaced by CheckCancelTransfer's result.
            bool answer = CheckCancelTransfer(out closeConfirmed);

            // The shared search filter is replaced with a new SearchData whether or not the form
            // closes.
            AppShared.FilterData = new TelsaRio.Class.Properties.SearchData();

            if (closeConfirmed)
            {
                SyteVel.IsRouteXFerOPEN = true;
                this.Close();
            }

        }

        /// <summary>
        /// Runs on every close, including those started by the save and cancel handlers. If
        /// requestsPending is still set, it recomputes the source ids and deletes that
        /// arrangement's rows. After a Yes in CheckCancelTransfer the flag is still set, so this
        /// delete runs a second time for the same ids.
        /// </summary>
        private void ITSRouteTransfer_FormClosed(object sender, FormClosedEventArgs e)
        {
            SyteVel.IsRouteXFerOPEN = true;

            if (requestsPending)
            {
                int intRouteAmID;
                int intRouteType;
                int intSendTypeID;
                int intPlateSendID;
                int intDriverID;
                int intRouteStatus;
                int intTmpRouteAmID;

                intRouteAmID = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                intRouteType = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
                intSendTypeID = AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);
                intPlateSendID = AppShared.ConvertToInt32(cmbTargetRoute.SelectedValue);
                intDriverID = AppShared.ConvertToInt32(cmbSourceTime.SelectedValue);
                intRouteStatus = AppShared.ConvertToInt32(cmbTargetTime.SelectedValue);

                LoadTripArrangement(intRouteAmID, intRouteType, intSendTypeID, intDriverID, AppConstants.ROUTE_TRANSFER);
                intTmpRouteAmID = sourceArrangementId;

                // Only the source side is passed (source date, source route and source time). The
                // result is not checked, and a failure goes unreported.
                bool isDeleteSucc = ITSDatabase.DeleteTempRouteTransfer(AppShared.Company_Id_Session,
                                                AppShared.Branch_User_Id, intRouteAmID, intRouteType, dtpSourceDate.Value.ToString(AppShared.DBDateFormat),
                                                intSendTypeID, intDriverID, intTmpRouteAmID);
            }

        }

        /// <summary>
        /// Returns the same value it writes to isCancel. The user is asked to confirm only while
        /// requestsPending is set. With nothing pending it returns true, so cancelling closes at
        /// once.
        /// </summary>
        private bool CheckCancelTransfer(out bool isCancel)
        {
            isCancel = true;
            bool isClose = true;
            if (pnlSourceSeats != null)
            {
                // Looks for a button named btnYesNoCancelRouteTransfer among pnlSourceSeats'
                // children and stores whether its text is "&Yes" in the field assigned below. The
                // loop stops at the first match.
                foreach (Control control in pnlSourceSeats.Controls)
                {
                    if ((control as Button) != null)
                    {
                        if ((control as Button).Name == "btnYesNoCancelRouteTransfer")
                        {
                            c844428c92de455a7b7304b30cd3459ab = ((control as Button).Text == "&Yes");

                            isClose = true;
                            break;
                        }
                    }
                }
            }

            // isClose starts as true, so isCancel is cleared here. It becomes true again only when
            // nothing is pending or the user answers Yes.
            if (isClose)
            {
                isCancel = false;
            }

            // With totalSeatCount 3, the prompt gains a second paragraph: "Note: You will lose 3
            // cells of Driver change on Departure List." With 0, only the question is shown.
            string strConfirm = "Do you want to Cancel?" +
                                (totalSeatCount > 0 ? "\n\nNote: You will lose " + totalSeatCount + 
                                                    " cells of Driver change on Departure List."
                                                    : "");

            // Stays None when no dialog is shown, so the Yes branch below runs only after an
            // actual Yes.
            ZalviRen.DialogResult msgResult = ZalviRen.DialogResult.None;
            if (requestsPending)
            {
                msgResult = ZalviRen.Show(strConfirm, AppShared.DisplayApplicationTitle, 
                              ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, 
                              ZalviRen.MessageIcon.Question);
            }
            else
            {
                isCancel = true;
            }

            // Yes
            if (msgResult == ZalviRen.DialogResult.Yes)
            {
                isCancel = true;

                int intRouteAmID = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                int intRouteType = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
                int intSendTypeID = AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);
                int intPlateSendID = AppShared.ConvertToInt32(cmbTargetRoute.SelectedValue);
                int intDriverID = AppShared.ConvertToInt32(cmbSourceTime.SelectedValue);
                int intRouteStatus = AppShared.ConvertToInt32(cmbTargetTime.SelectedValue);

                if (requestsPending)
                {
                    // Resolves the source arrangement id in the same way the save and close paths
                    // do before deleting.
                    LoadTripArrangement(intRouteAmID, intRouteType, intSendTypeID, intDriverID, AppConstants.ROUTE_TRANSFER);
                    int intTmpRouteAmID = (sourceArrangementId);

                    bool isDeleteSucc = ITSDatabase.DeleteTempRouteTransfer(AppShared.Company_Id_Session,
                                                    AppShared.Branch_User_Id, intRouteAmID, intRouteType, 
                                                    dtpSourceDate.Value.ToString(AppShared.DBDateFormat),
                                                    intSendTypeID, intDriverID, intTmpRouteAmID);
                }
            }

            return isCancel;
        }

        private void cbbRouteTransferDriver_SelectedValueChanged(object sender, EventArgs e)
        {
            // Is_Binding being set means the combos are being filled in code, so reloading the
            // timings at that point is skipped.
            if (Is_Binding) return; // retun immediately.

            try
            {
                // Reloads the target timings using the from and to cities and the newly selected
                // target route.
                LoadRouteTimingsCombo(
                  AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue),
                  AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue),
                  AppShared.ConvertToInt32(cmbTargetRoute.SelectedValue),
                  AppConstants.ROUTE_TRANSFER_TO);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ERROR: GetBouttonStateRouteTransfer\n" + ex.ToString());
            }

            // Disabled even when the reload above failed, so the target can't be shown until
            // btnShowTarget is re-enabled elsewhere.
            btnShowTarget.Enabled = false;
        }

        private void ibbRouteTransferNo_KeyDown(object sender, KeyEventArgs e)
        {
            // The Tab chain across these handlers is: cmbTransferFromCity, cmbTransferToCity,
            // dtpSourceDate, cmbSourceTime, btnShowSource, dtpTargetDate, cmbTargetTime,
            // btnShowTarget. The Focus result is not used.
            if (e.KeyCode == Keys.Tab)
            {
                bool isFocused = cmbTransferFromCity.Focus();
            }
        }

        private void ibbRouteTransferRoute_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                bool isFocused = cmbTransferToCity.Focus();
            }
            if (e.KeyCode == (Keys.ShiftKey | Keys.Tab))
            {
                cmbSourceRoute.Focus();
            }
        }

        private void ibbRouteTransferPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                bool isFocused = dtpSourceDate.Focus();
            }
            if (e.KeyCode == (Keys.ShiftKey | Keys.Tab))
            {
                bool isBackFocused = cmbTransferFromCity.Focus();
            }
        }

        private void dtpDateRoute_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // From this handler, Tab moves to cmbSourceTime.
                bool isFocused = cmbSourceTime.Focus();
            }
            if (e.KeyCode == (Keys.ShiftKey | Keys.Tab))
            {
                bool isBackFocused = cmbTransferToCity.Focus();
            }
        }

        private void cbbRouteTransferDriver_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Tab moves focus to btnShowSource.
                bool isFocused = btnShowSource.Focus();
            }
            if (e.KeyCode == (Keys.ShiftKey | Keys.Tab))
            {
                bool isBackFocused = dtpSourceDate.Focus();
            }
        }

        private void cbbRouteTransferPlate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Tab moves focus to dtpTargetDate.
                bool isFocused = dtpTargetDate.Focus();
            }
            if (e.KeyCode == (Keys.ShiftKey | Keys.Tab))
            {
                bool isBackFocused = cmbSourceTime.Focus();
            }
        }

        private void dtpDateTimeRoute_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Tab moves focus to cmbTargetTime.
                cmbTargetTime.Focus();
            }
            if (e.KeyCode == (Keys.ShiftKey | Keys.Tab))
            {
                bool isBackFocused = cmbTargetRoute.Focus();
            }
        }

        private void ibbRouteTransferStatus_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Tab moves focus to btnShowTarget.
                bool isFocused = btnShowTarget.Focus();
            }
            if (e.KeyCode == (Keys.ShiftKey | Keys.Tab))
            {
                bool isBackFocused = dtpTargetDate.Focus();
            }
        }

        private void btnRouteTransferApply_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Here Tab does not move focus. It runs the target show handler directly.
                btnShowTarget_Click(btnShowTarget, new EventArgs());
            }
            if (e.KeyCode == (Keys.ShiftKey | Keys.Tab))
            {
                bool isBackFocused = cmbTargetTime.Focus();
            }
        }

        private void btnRouteTransferShow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Tab runs the source show handler directly, with btnShowTarget passed as the
                // sender.
                btnShowSource_Click(btnShowTarget, new EventArgs());
            }
            if (e.KeyCode == (Keys.ShiftKey | Keys.Tab))
            {
                cmbSourceTime.Focus();
            }
        }

        private void pcbHeader_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double-click on the header restores the window from maximized or minimized to
                // its normal size.
                this.WindowState = FormWindowState.Normal;
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ERROR: MaximumToNormalSize_RouteTransfer: " + ex.ToString());
            }
        }

        private void pcbHeader_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse down gives pnlHeader a sunken 3D border, and mouse up removes it, so the
            // header looks pressed while the button is held.
            pnlHeader.BorderStyle = BorderStyle.Fixed3D;
        }

        private void pcbHeader_MouseUp(object sender, MouseEventArgs e)
        {
            pnlHeader.BorderStyle = BorderStyle.None;
        }
        #endregion
    }
}
