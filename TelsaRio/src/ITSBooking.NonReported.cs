/*
 * Runs the non-reported action on the booking form. It reads the seat checkboxes in panelSeat into
 * two comma lists and loads the booking for the PNR typed in txt_PNRNo. It then asks the user to
 * confirm deselecting the seats, optionally collects a reason, and calls
 * ITSDatabase.TransferToNonReported. A successful transfer is followed by printing, JSON logging
 * and a form reset through btnNew_Click, while failures at each stage show a message and return
 * early. The shared fields _TransStatus and _PNRNO are set here, so other form members that read
 * them see this transaction.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using static TelsaRio.AppShared;
using ICSharpCode.SharpZipLib.Zip;
using TelsaRio.Class.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Web;
using System.Windows.Forms;

namespace TelsaRio
{
    #region Code

    public partial class ITSBooking : Form
    {
        #region Methods

        // Event Button NonReported
        protected void btnNonReported_Click(Object sender, EventArgs e)
        {
            // _LBook gathers the details that are logged for this transaction. Its TranStatus and
            // SeatNames change later, so the two log calls can record different values.
            LastBooking _LBook = new LastBooking();

            try
            {
                // This is set before any early return, so the form stays in NonReported mode even
                // when the method exits with a message.
                _TransStatus = TransactionType.NonReported;

                // Both lists are built with a trailing comma after each seat text, so unchecked
                // seats 3 and 4 give "3,4," before trimming.
                string _SeatStickerNo = "";
                string _CheckedSeats  = "";

                Boolean _IsTransferred = false;
                Int32 _Totseats = 0;
                Int32 _Bookseat = 0;

                // Only CheckBox children are counted; other controls in the panel are ignored.
                foreach (Control _c in panelSeat.Controls)
                {
                    if (_c is CheckBox)
                    {
                        _Totseats += 1;

                        if ((_c as CheckBox).Checked)
                        {
                            _Bookseat += 1;

                            // Whole entries are compared, so a seat text already in the list is
                            // skipped.
                            if (!("," + _CheckedSeats).Contains("," + _c.Text + ",")) _CheckedSeats += _c.Text + ",";
                        }
                        else
                        {
                            // The same whole-entry duplicate check applies to unchecked seats,
                            // which later appear first in SeatNames.
                            if (!("," + _SeatStickerNo).Contains("," + _c.Text + ",")) _SeatStickerNo += _c.Text + ",";
                        }
                    }
                }

                // Drops the last comma, so "3,4," becomes "3,4"; an empty list stays empty.
                if (_SeatStickerNo.EndsWith(",")) _SeatStickerNo = _SeatStickerNo.Remove(_SeatStickerNo.Length - 1);
                if (_CheckedSeats.EndsWith(",")) _CheckedSeats = _CheckedSeats.Remove(_CheckedSeats.Length - 1);

                _PNRNO = ConvertToInt32(txt_PNRNo.Text);

                String _ErrorCode = "";

                // Any error text comes back through _ErrorCode, which is checked before the table
                // is used.
                DataTable _DataSource = ITSDatabase.FetchAllBookingDataByPNRNO(_PNRNO, Company_Id_Session, 0, out _ErrorCode);

                if (_ErrorCode != "")
                {
                    ZalviRen.Show(_ErrorCode, AppText.PackageName, ZalviRen.MessageIcon.Error);

                    btnNew_Click();

                    ApplyColorCode();

                    return;
                }

                if (_DataSource.Rows.Count == 0)
                {
                    // An error code has already returned above, so this branch shows
                    // Messages.RecordNotFound.
                    ZalviRen.Show((_ErrorCode == "") ? Messages.RecordNotFound : _ErrorCode, AppText.PackageName, ZalviRen.MessageIcon.Error);

                    ApplyColorCode();

                    return;
                }

                // With exactly one row, the seat list stored in the booking's sticker column
                // replaces the panel's checked seats; with several rows, the panel selection is
                // kept.
                if (_DataSource.Rows.Count == 1)
                {
                    _CheckedSeats = SafeString(_DataSource.Rows[0][Extra_SeatStickerNo]);
                }

                // Returns with an information message and does not reset the form.
                if (_CheckedSeats == "")
                {
                    ZalviRen.Show(Messages.NoSeatSelected, AppText.PackageName, ZalviRen.MessageIcon.Information);

                    return;
                }

                String _FROM_TO = SafeString(_DataSource.Rows[0][Book_FromName]);
                String _TILL_AT = SafeString(_DataSource.Rows[0][Book_TillName]);

                _LBook.MainRouteName = SafeString(_DataSource.Rows[0][Book_RouteName]);
                _LBook.SubRouteName = _FROM_TO + " - " + _TILL_AT;
                // The fare is formatted with two decimals, so 120 becomes "120.00".
                _LBook.PNRAmount = ConvertToDouble(_DataSource.Rows[0][Book_Fare]).ToString("0.00");
                _LBook.PNRNo = _PNRNO.ToString();
                _LBook.JDate = ConvertToDateTime(_DataSource.Rows[0][Extra_JM_JourneyStartDate]).ToString("dd/MM/yyyy");
                _LBook.JTime = SafeString(_DataSource.Rows[0][Extra_RT_RouteTime]);
                _LBook.BTypeID = ConvertToInt32(_DataSource.Rows[0][Shared_BookingTypeID]);
                _LBook.TranStatus = TransactionType.NonReported;
                // For example, unchecked "3,4" and checked "1,2,3,4" give "3,4 out of 1,2,3,4 ".
                _LBook.SeatNames = _SeatStickerNo + @" out of " + _CheckedSeats + " ";
                _LBook.JM_PhoneNo = SafeString(_DataSource.Rows[0][Extra_JM_PhoneNo]);

                ZalviRen.DialogResult _ITSMesRes = ZalviRen.DialogResult.Cancel;

                // Button2 is the default, so pressing Enter answers No.
                _ITSMesRes = ZalviRen.Show(String.Concat("This Seat ", _CheckedSeats, " will be deselected"),
                                                AppText.PackageName, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question);

                txt_ts.Focus();

                PROP_SaveTicket _SaveTicket = new PROP_SaveTicket();

                // A No answer resets the form without any database change.
                if (_ITSMesRes == ZalviRen.DialogResult.No)
                {
                    btnNew_Click();

                    return;
                }

                // Only a Yes answer fills the company, journey date, route and route time passed
                // to the transfer, and switches the logged status to TBackTap.
                if (_ITSMesRes == ZalviRen.DialogResult.Yes)
                {
                    _SaveTicket.CM_CompanyID         = ConvertToInt32(_DataSource.Rows[0][Master_CompanyId]);
                    _SaveTicket.JM_JourneyStartDate  = ConvertToDateTime(_DataSource.Rows[0][Extra_JM_JourneyStartDate]);
                    _SaveTicket.RM_RouteID           = ConvertToInt32(_DataSource.Rows[0][Shared_RouteId]);
                    _SaveTicket.RT_RouteTimeID       = ConvertToInt32(_DataSource.Rows[0][Shared_RouteTimeId]);
                    _LBook.TranStatus                = TransactionType.TBackTap;
                }

                // Buttons are disabled before the reason dialog and the database call.
                EnableButtons(false, false);

                String _ReportReason = "";
                String _NonReportedReason = "";

                // The reason is asked only when this setting is on; otherwise an empty reason is
                // passed to the transfer.
                if (SyteVel.BM_IsAskNonReportedReason)
                {
                    frmReprintReason _ReasonForm = new frmReprintReason("Non Reported Reason");

                    _ReasonForm.ShowDialog();

                    // The reason form returns its text through Tag.
                    _NonReportedReason = SafeString(_ReasonForm.Tag.ToString());

                    _ReasonForm.Dispose();
                }

                _IsTransferred = false;

                String _TransferredSeats = "";

                // The journey date is sent as a dd/MM/yyyy string. _TransferredSeats is filled by
                // ref and later becomes SeatNames in the second log entry.
                _IsTransferred = ITSDatabase.TransferToNonReported(_SaveTicket.CM_CompanyID, _PNRNO, _SaveTicket.JM_JourneyStartDate.ToString("dd/MM/yyyy"), _SaveTicket.RM_RouteID,
                                                                   _SaveTicket.RT_RouteTimeID, _CheckedSeats, ref _TransferredSeats, _NonReportedReason);

                // If the transfer returns false, nothing is printed or logged; a message is shown
                // and the screen is reset.
                if (_IsTransferred)
                {
                    // Failures inside this block happen after the transfer has succeeded, so the
                    // messages below report that the transfer is complete but printing is not.
                    try
                    {
                        // The print runs before the first log entry, so a print exception skips
                        // both log calls.
                        CallPrint(_AppVar);

                        JsonLogsTicketTranfer(_LBook);

                        if (_ReportReason.Contains("Transection Not Exists"))
                        {
                            EnablePrint(false);

                            ButtonVisibleStatus();

                            txt_TRSeat.Text = "";
                            txt_TRSeat.Enabled = false;

                            Historial_Stop(_SWBook);
                            Historial_Stop(_SWRunTimer);

                            ButtonVisibleStatus();

                            txt_TRSeat.Text = "";
                            txt_TRSeat.Enabled = true;

                            btnNew_Click();

                            return;
                        }

                        // When the arrangement has changed, the form switches to the Find view and
                        // returns without resetting, so the second log entry is not written.
                        if (IsArrangementChanged)
                        {
                            _MessageText = $"Please retake print out as seat arrangement chaned.";

                            ZalviRen.Show(_MessageText, AppText.PackageName, ZalviRen.MessageIcon.Information);

                            EnablePrint(false);

                            ButtonDefaultView(OperationType.Find);

                            return;
                        }

                        // On the normal path the form is reset and recoloured, then a second log
                        // entry records the seats the database reported as transferred.
                        btnNew_Click();

                        RunToolTipWorker(_AppVar);

                        ApplyColorCode();

                        _LBook.SeatNames = _TransferredSeats;

                        JsonLogsTicketTranfer(_LBook);
                    }
                    catch (Exception ex)
                    {
                        Historial_Stop(_SWBook);
                        Historial_Stop(_SWRunTimer);

                        ButtonVisibleStatus();

                        txt_TRSeat.Text = "";
                        txt_TRSeat.Enabled = false;

                        string _ErrorSource1 = "crystaldecisions", _ErrorSource2 = ".pdf", _ErrorSource3 = "NullReferenceException", _ErrorSource4 = "FormatException", _ErrorSource5 = "DetailsSection";

                        // The exception text is matched by substring. A Crystal Reports error
                        // mentioning .pdf, a null reference, a format error or DetailsSection is
                        // shown as an unfinished print file. Any other exception is also written
                        // to the error log with the PNR.
                        if ((ex.ToString().Contains(_ErrorSource1) && ex.ToString().Contains(_ErrorSource2)) || ex.ToString().Contains(_ErrorSource3) || ex.ToString().Contains(_ErrorSource4) || ex.ToString().Contains(_ErrorSource5))
                        {
                            _MessageText = $"Not Properly close the printing file.\n\nTransfer Complete But Print not Finished! Need Reprint...";

                            ZalviRen.Show(_MessageText, AppText.PackageName, ZalviRen.MessageIcon.Information);
                        }
                        else
                        {
                            ZalviRen.Show(Messages.PrintProblem, AppText.PackageName, ZalviRen.MessageIcon.Error);

                            AppShared.SetErrorLog("\r\n\tTransfer Complete But Print not Finished! Need Reprint...!\r\n\tPNR : " + _PNRNO + " ITSBooking - Error Description : " + ex.ToString());
                        }

                        // Both branches end by disabling print and resetting the form.
                        EnablePrint(false);

                        ButtonVisibleStatus();

                        txt_TRSeat.Text = "";
                        txt_TRSeat.Enabled = false;

                        btnNew_Click();

                        return;
                    }
                }
                else
                {
                    // A false result means nothing is printed or logged; the form is reset after
                    // the message.
                    ZalviRen.Show("Non Reported transfer was not completed.", AppText.PackageName, ZalviRen.MessageIcon.Error);

                    btnNew_Click();
                }
            }
            catch (Exception ex)
            {
                // An exception that reaches here is only written to the error log; no message is
                // shown and the form is not reset.
                AppShared.SetErrorLog("\r\n\tERROR ON : " + ex.ToString());
            }
        }

        #endregion

    }
    #endregion
}
