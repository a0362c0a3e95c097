/*
 * Saves a seat arrangement transfer after a Yes/No confirmation. A No answer deletes the temporary
 * arrangement master. A Yes with chkFinalArrangement unchecked updates the arrangement master and
 * closes the form. A Yes with it checked walks the rows of c90b87c9f3bbaa4bab2c68f7a4b8a4960: each
 * GameNo is looked up in dtTempPaidArrangement, then matched by seat position in dtTempMachines,
 * and a temporary arrangement row is inserted unless that match carries a nonzero TmpIsSPAT. Form
 * fields such as routeTimeId, arrangementStartTime, targetArrangementId, sourceArrangementId,
 * sourceSeatNo and targetSeatNo are shared by these methods and passed to ITSDatabase.
 */
#pragma warning disable CS0472
#pragma warning disable CS0219
#pragma warning disable CS0168
#pragma warning disable CS1591

using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        /// <summary>
        /// The prompt text depends on chkFinalArrangement, and the answer picks one of three paths.
        /// On the final path, the try block hides the progress controls and re-enables the inputs
        /// both when the loop ends and when an exception is caught.
        /// </summary>
        private void SaveArrangement()
        {
            string confirmMessage = chkFinalArrangement.Checked ? "Are you sure to save Final Arrangement ?" : "Are you sure to save Temp Arrangement ?";

            if (ZalviRen.Show(confirmMessage, "Save", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
            {
                if (!chkFinalArrangement.Checked)
                {
                    UpdateArrangement();
                }
                else
                {
                    try
                    {
                        ccf3160353dd960442b13abf2415e7d58.Visible = true;
                        Control paidParam = null;

                        GC.Collect();

                        prgArrangement.Visible = true;
                        // With Minimum 0, Step 1 and one PerformStep per row, the bar fills
                        // exactly when the last row is handled. For 40 rows, Maximum is 40 and the
                        // bar advances 40 times.
                        prgArrangement.Maximum = c90b87c9f3bbaa4bab2c68f7a4b8a4960.Rows.Count;
                        prgArrangement.Minimum = 0;
                        prgArrangement.Step = 1;

                        cf4db88dc7f5a38345dd206ff3bf9f066.Visible = true;

                        int indexNo = 0;

                        if (pnlSourceSeats != null)
                        {
                            // Passing true searches all nested child controls by Name. The first
                            // match is used, and if none is found paidParam stays null and both
                            // text updates are skipped.
                            Control[] paidParams = Controls.Find("PaidMachines", true);
                            if (paidParams.Length > 0)
                            {
                                paidParam = paidParams[0];
                            }
                        }

                        if (paidParam != null)
                        {
                            if (c90b87c9f3bbaa4bab2c68f7a4b8a4960.Rows.Count > 0)
                            {
                                // The text is set only when there is at least one row to process.
                                paidParam.Text = ucf5b5b0a83c157cd47c97d53e96db942ca.c0c89b96d79c9d864997aee7a133c0c7f("b0t74qgx-i0zp-k8cg-64hu-0a77kb54z009");
                            }
                        }

                        // The loop walks a copy, so it iterates over a fixed snapshot of the rows
                        // taken here.
                        DataTable dtResult = c90b87c9f3bbaa4bab2c68f7a4b8a4960.Copy();

                        for (int i = 0; i < dtResult.Rows.Count; i++)
                        {
                            // The flag is checked at the start of every row. A Yes deletes the
                            // temporary arrangement master, using the arrangement date and not the
                            // transfer date, and breaks out to the cleanup after the loop, leaving
                            // the remaining rows unsaved. A No clears the flag and the current row
                            // is processed normally.
                            if (c844428c92de455a7b7304b30cd3459ab)
                            {
                                string mesg = ("Are you sure to cancle auto update, as already some machines are updated.");
                                if (ZalviRen.Show(mesg, ucf5b5b0a83c157cd47c97d53e96db942ca.c0c89b96d79c9d864997aee7a133c0c7f("4jo0a2w4-tosa-cgkk-1l0v-ql876mije8gf"), ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                                {
                                    GC.Collect();
                                    c844428c92de455a7b7304b30cd3459ab = true;

                                    int routeId = AppShared.ConvertToInt32(cmbTransferRoute.SelectedValue);
                                    int fromCityId = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                                    string tmpArrStrDate = dtpArrangementDate.Value.ToString("yyyy-MM-dd");

                                    bool breturn = ITSDatabase.DeleteTempArrangementMaster(AppShared.Company_Id_Session, tmpArrStrDate, arrangementStartTime, fromCityId, routeId, routeTimeId, targetArrangementId, sourceArrangementId);

                                    break;
                                }
                                else
                                {
                                    c844428c92de455a7b7304b30cd3459ab = false;
                                }
                            }

                            // Update and DoEvents process pending window messages, so the form
                            // repaints and responds to input while this loop runs on the UI
                            // thread.
                            prgArrangement.PerformStep();

                            prgArrangement.Update();
                            Application.DoEvents();

                            int tmpNo = AppShared.ConvertToInt32(dtResult.Rows[i]["tmpNo"]);

                            // Fresh copies are taken for every row because the RowFilter and
                            // ToTable steps below replace these locals with filtered tables;
                            // reusing them would filter an already filtered table.
                            DataTable dtTmpPaidArr = dtTempPaidArrangement.Copy();
                            DataTable dtTmpMach = dtTempMachines.Copy();

                            string gameNo = dtResult.Rows[i]["GameNo"].ToString().Trim();
                            // GameNo is compared as a quoted string literal.
                            dtTmpPaidArr.DefaultView.RowFilter = "GameNo = '" + gameNo.Replace("'", "''") + "'";
                            dtTmpPaidArr = dtTmpPaidArr.DefaultView.ToTable();

                            int newSeatNoCol, newSeatNoRow, newSPANo, newSPATNo, newIsSPAT;
                            indexNo = 0;

                            // targetSeatNo and sourceSeatNo are not declared here. When no paid
                            // row matches, they keep the values set for an earlier row.
                            if (dtTmpPaidArr.Rows.Count > 0)
                            {
                                targetSeatNo = "";
                                sourceSeatNo = gameNo;

                                // Convert.ToInt32 throws on DBNull, unlike the AppShared helper
                                // used for TmpIsSPAT. A null seat value sends the whole run to the
                                // catch handler.
                                newSeatNoCol = Convert.ToInt32(dtTmpPaidArr.Rows[0]["TmpSeatNoCol"]);
                                newSeatNoRow = Convert.ToInt32(dtTmpPaidArr.Rows[0]["TmpSeatNoRow"]);
                                newSPANo = Convert.ToInt32(dtTmpPaidArr.Rows[0]["TmpSPANo"]);
                                newSPATNo = Convert.ToInt32(dtTmpPaidArr.Rows[0]["TmpSPATNo"]);
                                newIsSPAT = AppShared.ConvertToInt32(dtTmpPaidArr.Rows[0]["TmpIsSPAT"]);

                                // All five values must match. For column 2, row 3, SPANo 1, SPATNo
                                // 0 and IsSPAT 0, the filter reads "TmpSeatNoCol = 2 AND
                                // TmpSeatNoRow = 3 AND TmpSPANo = 1 AND TmpSPATNo = 0 AND
                                // TmpIsSPAT = 0".
                                dtTmpMach.DefaultView.RowFilter =
                                    "TmpSeatNoCol = " + newSeatNoCol +
                                    " AND TmpSeatNoRow = " + newSeatNoRow +
                                    " AND TmpSPANo = " + newSPANo +
                                    " AND TmpSPATNo = " + newSPATNo +
                                    " AND TmpIsSPAT = " + newIsSPAT;
                                dtTmpMach = dtTmpMach.DefaultView.ToTable();

                                if (dtTmpMach.Rows.Count > 0)
                                {
                                    targetSeatNo = dtTmpMach.Rows[0]["GameNo"].ToString().Trim();
                                    // indexNo is declared outside the loop and reset for each
                                    // row before this lookup.
                                    indexNo = AppShared.ConvertToInt32(dtTmpPaidArr.Rows[0]["TmpIsSPAT"]);
                                }
                            }

                            int seatNoCol = AppShared.ConvertToInt32(dtResult.Rows[i]["SeatNoCol"]);
                            int seatNoRow = AppShared.ConvertToInt32(dtResult.Rows[i]["SeatNoRow"]);
                            int routeIdLocal = AppShared.ConvertToInt32(cmbTransferRoute.SelectedValue);
                            // targetArrangementId is a field, so writing it here also changes the
                            // value that DeleteTempArrangement and UpdateArrangement later send.
                            targetArrangementId = AppShared.ConvertToInt32(cmbTargetArrangement.SelectedValue);
                            string seatNoColStr = cmbTargetTime.Text;

                            // The insert uses the transfer date, while the cancel path above uses
                            // dtpArrangementDate. Both are formatted as a four-digit year, then
                            // month and day.
                            string tmpArrStrDateLocal = dtpTransferDate.Value.ToString("yyyy-MM-dd");

                            // indexNo stays 0 when no paid row is found, when no machine matches,
                            // or when the matched TmpIsSPAT is 0. Only a machine match with a
                            // nonzero TmpIsSPAT skips the insert.
                            if (indexNo == 0)
                            {
                                ITSDatabase.InsertTempArrangement(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.Branch_User_Id, tmpArrStrDateLocal, arrangementStartTime, seatNoColStr, seatNoCol, seatNoRow, routeIdLocal, routeTimeId, tmpNo, targetSeatNo, sourceSeatNo, targetArrangementId, sourceArrangementId);

                                RefreshSeats();
                                ShowStatus("Updated");

                                // This branch runs only while chkFinalArrangement is checked, so
                                // btnTxt is sourceSeatNo here.
                                string btnTxt = chkFinalArrangement.Checked ? sourceSeatNo : targetSeatNo;

                                Application.DoEvents();

                                if (pnlSourceSeats != null)
                                {
                                    foreach (Control ctrlBtn in pnlSourceSeats.Controls)
                                    {
                                        if (ctrlBtn is Button)
                                        {
                                            // The label is normalised before comparing. Trim, then
                                            // strip " :   Final", then any colon, then every digit
                                            // and hyphen, so "AB-12" becomes "AB".
                                            string newBtnText = ctrlBtn.Text.Trim();
                                            newBtnText = newBtnText.Replace(" :   Final", "");
                                            newBtnText = newBtnText.Replace(":", "");
                                            newBtnText = Regex.Replace(newBtnText, @"[\d-]", string.Empty);

                                            if (newBtnText == btnTxt)
                                            {
                                                ctrlBtn.BackColor = AppShared.ChartSeatBackColor;
                                                ctrlBtn.Text = newBtnText;
                                                // Only the first button whose normalised text
                                                // matches is recoloured and relabelled.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ShowStatus("Transfered");
                                RefreshSeats();
                            }
                        }

                        cf4db88dc7f5a38345dd206ff3bf9f066.Visible = false;
                        cf4db88dc7f5a38345dd206ff3bf9f066.Text = ucf5b5b0a83c157cd47c97d53e96db942ca.c0c89b96d79c9d864997aee7a133c0c7f("d2486sa3-2d13-90al-efrb-hakqor95nnoi");
                        prgArrangement.Visible = false;

                        // Unchecking the box means the next SaveArrangement call takes the
                        // UpdateArrangement path unless it is checked again.
                        if (chkFinalArrangement.Checked)
                        {
                            chkFinalArrangement.Checked = false;
                        }

                        if (paidParam != null)
                        {
                            paidParam.Text = ucf5b5b0a83c157cd47c97d53e96db942ca.c0c89b96d79c9d864997aee7a133c0c7f("907jow8l-59l8-e164-q8n4-3z2s6fqh7");
                        }

                        // The inputs are re-enabled when the run finishes, or in the handler
                        // below after an exception.
                        c35211c91d26e976cfe21393b6c8a3326.Enabled = true;
                        ca2e9512e3b64756cc34a268332f5620e.Enabled = true;
                        c0b378ba94f6e0d7473977c9f38e4d777.Enabled = true;
                        c3f1d412125090eb43f76515512ff2d6d.Enabled = true;
                        pnlSourceSeats.Enabled = true;
                        pnlTargetSeats.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        // The log entry appends the full exception text. The run stops at the
                        // failing row, and rows before it stay inserted.
                        AppShared.SetErrorLog(ucf5b5b0a83c157cd47c97d53e96db942ca.c0c89b96d79c9d864997aee7a133c0c7f("wwh419jp-gn20-7aqd-d23z-xaimnzqka3e5") + ex.ToString());
                        cf4db88dc7f5a38345dd206ff3bf9f066.Visible = false;
                        prgArrangement.Visible = false;
                        c35211c91d26e976cfe21393b6c8a3326.Enabled = true;
                        ca2e9512e3b64756cc34a268332f5620e.Enabled = true;
                        c0b378ba94f6e0d7473977c9f38e4d777.Enabled = true;
                        c3f1d412125090eb43f76515512ff2d6d.Enabled = true;
                        if (pnlSourceSeats != null)
                            pnlSourceSeats.Enabled = true;
                        pnlTargetSeats.Enabled = true;
                        ZalviRen.Show("Final Arrangement could not be saved completely.", "Save", ZalviRen.MessageIcon.Error);
                    }
                }
            }
            else
            {
                // Reached when the confirmation is answered No, so declining the save removes the
                // temporary arrangement master.
                DeleteTempArrangement();
            }
        }

  

        private void ClearArrangement()
        {
        }

        private void UpdateArrangement()
        {
            // This uses the transfer date, while DeleteTempArrangement uses dtpArrangementDate.
            string tmpArrStrDate = dtpTransferDate.Value.ToString("yyyy-MM-dd");
            int routeId = AppShared.ConvertToInt32(cmbTransferRoute.SelectedValue);
            string seatNoColStr = cmbTargetTime.Text;

            bool breturn_var = ITSDatabase.UpdateArrangementMaster(AppShared.Company_Id_Session, routeId, routeTimeId, targetArrangementId, tmpArrStrDate, seatNoColStr, AppShared.Branch_User_Id);

            // On success the form shows a message, clears closeConfirmed and
            // SyteVel.IsArrngementXFerOPEN, and closes. On failure it shows an error and stays
            // open with its inputs unchanged.
            if (breturn_var == true)
            {
                string mesg = ucf5b5b0a83c157cd47c97d53e96db942ca.c0c89b96d79c9d864997aee7a133c0c7f("x2f3glg5-6dzs-bzy7-p47y-vix0s03yrznq");
                ZalviRen.Show(mesg, ucf5b5b0a83c157cd47c97d53e96db942ca.c0c89b96d79c9d864997aee7a133c0c7f("zvx5ebbi-b1tv-70ij-v7qp-3508jzsi73lp"), ZalviRen.MessageIcon.Information);
                closeConfirmed = false;

                SyteVel.IsArrngementXFerOPEN = false;
                Close();
            }
            else
            {
                string mesg = ucf5b5b0a83c157cd47c97d53e96db942ca.c0c89b96d79c9d864997aee7a133c0c7f("n4mvit6c-g0i0-uuth-v4yo-2wn0dcdvmec1");
                ZalviRen.Show(mesg, ucf5b5b0a83c157cd47c97d53e96db942ca.c0c89b96d79c9d864997aee7a133c0c7f("5g7a21nu-3ca4-ifk9-08bk-s04lf5f9jnh4"), ZalviRen.MessageIcon.Error);
            }
        }

        private void DeleteTempArrangement()
        {
            int routeId = AppShared.ConvertToInt32(cmbTransferRoute.SelectedValue);
            int fromCityId = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);

            string tmpArrStrDate;
            tmpArrStrDate = dtpArrangementDate.Value.ToString("yyyy-MM-dd");

            // The delete is keyed by company, arrangement date, start time, from city, route,
            // route time and both arrangement ids. SaveArrangement makes the same call when a
            // running final save is cancelled.
            bool breturn = ITSDatabase.DeleteTempArrangementMaster(AppShared.Company_Id_Session, tmpArrStrDate, arrangementStartTime, fromCityId, routeId, routeTimeId, targetArrangementId, sourceArrangementId);
        }

        /// <summary>
        /// Builds an argument list from the paid game names of one arrangement. Rows are matched on
        /// the date and on CompanyId equal to ccompanyId. For names "A" and "B" with ctmpNo 5 the
        /// result is "'A,B', 5, 5". With no matching names the result is an empty string.
        /// </summary>
        private String BuildPaidMachines(int ctmpNo, DataTable paidArrangement, int ccompanyId, int cborderBy, string ctmpArrStrDate)
        {
            string paidMachines = "";
            // The filter below is applied to a copy, so the caller's table and its DefaultView
            // keep their state.
            DataTable dtParamPaidMach = paidArrangement.Copy();

            if (dtParamPaidMach.Rows.Count > 0)
            {
                dtParamPaidMach.DefaultView.RowFilter = "TmpArrStrDate = '" + ctmpArrStrDate + "' AND CompanyId = " + ccompanyId;
                dtParamPaidMach = dtParamPaidMach.DefaultView.ToTable();
            }

            // Checked again because the filter can leave no rows.
            if (dtParamPaidMach.Rows.Count > 0)
            {
                // Null and empty GameName values are skipped before joining.
                var seatGameAllDataNames =
                    dtParamPaidMach.AsEnumerable()
                        .Select(row => row.Field<string>("GameName"))
                        .Where(filter => !string.IsNullOrEmpty(filter));

                // Aggregate needs at least one element. If every matching GameName is null or
                // empty, the sequence is empty and Aggregate throws InvalidOperationException.
                paidMachines = seatGameAllDataNames.Aggregate((seatGameNameAll, paidGameName) => seatGameNameAll + "," + paidGameName);
            }

            string newPaidMachines = "";
            if (paidMachines != "")
            {
                // ctmpNo is written twice after the quoted name list.
                newPaidMachines = "'" + paidMachines + "', " + ctmpNo + ", " +

                                  ctmpNo;
            }

            return newPaidMachines;
        }

        /// <summary>
        /// componentContainer is disposed only on an explicit dispose (disposing true).
        /// base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (componentContainer != null)
                    componentContainer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
