/*
 * Loads a PNR's booking statistics into the form, shows who has already cancelled or re-printed
 * it, and rearranges the layout depending on whether a branch name came back. FetchPNRDetails
 * stores the booking id in busBookingId, and btnSeatDown_Click later passes that id to
 * UpdateJourneyInformation, so a fetch must run before a save. Cancelling first prints the ticket
 * voucher through Crystal Reports in PrintReport and then runs the same save as the save button.
 * Escape and the close button close the form.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TelsaRio
{
	public partial class ITSPNRDetails : Form
	{
		/// <summary>
		/// Only the first returned row is read. busBookingId is reset to 0 first, so a PNR with no
		/// rows leaves 0 instead of the previous booking's id.
		/// </summary>
		private void FetchPNRDetails(int pnrNo)
		{
			dtPnrStatistics = ITSDatabase.FetchPNRStatistics(pnrNo);
			busBookingId = 0;
			if (dtPnrStatistics.Rows.Count > 0)
			{
				DataRow dataRow = dtPnrStatistics.Rows[0];
				c70dbf4e701c6c9e12977b2070c779581.Text = "";
				busBookingId = AppShared.ConvertToInt32(dataRow[ITSSeatTranDb.F_BusBookingID]);
				// A nonzero employee id means the booking was already cancelled. The id goes into
				// the button's Tag and text, and -1 in the Tag marks none. For example, id 42
				// shows "Already cancelled by user 42".
				if (AppShared.ConvertToInt32(dataRow[TelsaRioBookingDb.F_BranchCancel_EmployeeID]) != 0)
				{
					btnCancelledBy.Tag = AppShared.ConvertToInt32(dataRow[TelsaRioBookingDb.F_BranchCancel_EmployeeID]);
					btnCancelledBy.Text = "Already cancelled by user " + AppShared.ConvertToInt32(dataRow[TelsaRioBookingDb.F_BranchCancel_EmployeeID]).ToString();
					btnCancelledBy.Visible = true;
				}
				else
				{
					btnCancelledBy.Tag = -1;
					btnCancelledBy.Visible = false;
				}
				// Same pattern as the cancel button, using the re-print id.
				if (AppShared.ConvertToInt32(dataRow[TelsaRioBookingDb.F_View_PrintCancelID]) != 0)
				{
					btnReprintedBy.Tag = AppShared.ConvertToInt32(dataRow[TelsaRioBookingDb.F_View_PrintCancelID]);
					btnReprintedBy.Text = "Already re-printed by user " + AppShared.ConvertToInt32(dataRow[TelsaRioBookingDb.F_View_PrintCancelID]).ToString();
					btnReprintedBy.Visible = true;
				}
				else
				{
					btnReprintedBy.Tag = -1;
					btnReprintedBy.Visible = false;
				}
				chkChangePickup.Enabled = AppShared.UserRightsGA.GA_AllowPickupChangeInModify;
				// With no branch name the counter panel is hidden and the three buttons move up to
				// y 209. With a branch name they sit at y 255, below the visible panel.
				if (AppShared.SafeString(dataRow[ITSBranchDb.F_BranchNm]) == "")
				{
					c0139480c7abae9d55665dff1ebab3d3d.Size = new System.Drawing.Size(129, 23);
					btnSaveEntry.Location = new System.Drawing.Point(15, 209);
					c921e1bf1675af66aedc0993033291bc6.Location = new System.Drawing.Point(151, 209);
					pnlClose.Location = new System.Drawing.Point(259, 209);
					pnlCounterDetails.Visible = false;
				}
				else
				{
					c0139480c7abae9d55665dff1ebab3d3d.Size = new System.Drawing.Size(150, 23);
					btnSaveEntry.Location = new System.Drawing.Point(15, 255);
					c921e1bf1675af66aedc0993033291bc6.Location = new System.Drawing.Point(151, 255);
					pnlClose.Location = new System.Drawing.Point(259, 255);
					pnlCounterDetails.Visible = true;
					lblLocationName.Text = AppShared.SafeString(dataRow[TelsaRioBookingDb.F_Location_NM]);
					lblEmployeeName.Text = AppShared.SafeString(dataRow[ITSEmployeeDb.F_FirstNm]);
					cmbBranchName.Text = AppShared.SafeString(dataRow[ITSBranchDb.F_BranchNm]);
					lblBusBTime.Text = AppShared.SafeString(dataRow[TelsaRioBookingDb.F_BusBTime]);
					lblLocationName.Visible = true;
					lblEmployeeName.Visible = true;
					cmbBranchName.Visible = true;
					lblBusBTime.Visible = true;
				}
			}
			else
			{
				// No row found: uses the same compact layout as the empty-branch case and warns
				// the user.
				c0139480c7abae9d55665dff1ebab3d3d.Size = new System.Drawing.Size(129, 23);
				btnSaveEntry.Location = new System.Drawing.Point(15, 209);
				c921e1bf1675af66aedc0993033291bc6.Location = new System.Drawing.Point(151, 209);
				pnlClose.Location = new System.Drawing.Point(259, 209);
				pnlCounterDetails.Visible = false;
				ZalviRen.Show("No PNR found.", "Kept", ZalviRen.MessageIcon.Warning);
			}
		}

		private void ClosePnlModify(object sender, KeyEventArgs e)
		{
			// The first Escape hides c074932f32cfdcf470b6afc143dcc6f2c if it is visible; only an
			// Escape while it is hidden closes the form.
			if (e.KeyCode == Keys.Escape && c074932f32cfdcf470b6afc143dcc6f2c.Visible)
			{
				c074932f32cfdcf470b6afc143dcc6f2c.Visible = false;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void ToggleShowPnlModify(object sender, EventArgs e)
		{
			// Swaps the fore colour between WhiteSmoke and Black; any other colour is left
			// unchanged.
			if (c242bf16cc01ca7cf843cb6e28d257d82.ForeColor == Color.WhiteSmoke)
			{
				c242bf16cc01ca7cf843cb6e28d257d82.ForeColor = Color.Black;
			}
			else if (c242bf16cc01ca7cf843cb6e28d257d82.ForeColor == Color.Black)
			{
				c242bf16cc01ca7cf843cb6e28d257d82.ForeColor = Color.WhiteSmoke;
			}
		}

		/// <summary>
		/// Returns true only when the voucher query returned rows, and false after any exception.
		/// </summary>
		private bool PrintReport(int tckID)
		{
			bool boolVal = true;
			string msg = "";
			try
			{
				string strReason = "";
				// The reason typed in the dialog comes back through its Tag and is passed to
				// FetchTicketPrintVoucher.
				if (SyteVel.BM_IsAskReprintReason)
				{
					frmReprintReason frmReprintReason = new frmReprintReason("Re-Print");
					DialogResult dialogResult = frmReprintReason.ShowDialog();
					strReason = frmReprintReason.Tag.ToString();
					frmReprintReason.Dispose();
				}
				DataTable dataTable = ITSDatabase.FetchTicketPrintVoucher(tckID, strReason);
				string text = "";
				// A nonzero SyteVel.PrintReport selects CrTicketVoucher.rpt. Otherwise the
				// branch-ticket setting selects BTicketVoucher plus Branch_Id plus "Mono.rpt", and
				// without it the company id plus "Mono.rpt" is used, all under ReportFilePath. For
				// example, Branch_Id 7 gives BTicketVoucher7Mono.rpt.
				text = ((SyteVel.PrintReport != 0) ? (AppShared.ReportFilePath + "CrTicketVoucher.rpt") : (AppShared.IsPrintBranchTicket ? (AppShared.ReportFilePath + "BTicketVoucher" + AppShared.Branch_Id + "Mono.rpt") : (AppShared.ReportFilePath + AppShared.Company_Id_Session + "Mono.rpt")));
				boolVal = dataTable.Rows.Count > 0;
				// A missing report file is downloaded by its file name from DownloadReportUrl; the
				// download result is not checked before continuing.
				if (!File.Exists(text))
				{
					bool downloaded = AppShared.DownloadFile(AppShared.DownloadReportUrl + Path.GetFileName(text), text);
				}
				// Every row's Remarks column is overwritten with the text of
				// c09f37c6e62ada3f1fdf73cbbdbb3308c. The DataRow indexer throws if the table has
				// no Remarks column.
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					dataTable.Rows[i]["Remarks"] = c09f37c6e62ada3f1fdf73cbbdbb3308c.Text;
				}
				if (dataTable.Rows.Count > 0)
				{
					ReportDocument reportDocument = new ReportDocument
					{
						FileName = text
					};
					reportDocument.SetDataSource(dataTable);
					reportDocument.Refresh();
					// OnDatabase 0 prints one uncollated copy of all pages. A value of 1 exports a
					// PDF named after the ticket id into the application base directory, e.g.
					// 1234.pdf. Other values do neither, but the print count is still incremented.
					if ((int)AppShared.OnDatabase == 0)
					{
						reportDocument.PrintToPrinter(1, collated: false, 0, 0);
						Application.DoEvents();
					}
					else if ((int)AppShared.OnDatabase == 1)
					{
						reportDocument.ExportToDisk(ExportFormatType.PortableDocFormat, AppDomain.CurrentDomain.BaseDirectory + tckID.ToString() + ".pdf");
					}
					// Runs after either output path, so the count is raised once per successful
					// render.
					bool flag = ITSDatabase.SetTicketPrintCount(tckID);
					Application.DoEvents();
					return boolVal;
				}
				msg = "No data found for Re-Printing.";
				ZalviRen.Show(msg, "Kept", ZalviRen.MessageIcon.Error);
				Application.DoEvents();
				return boolVal;
			}
			catch (Exception ex)
			{
				// Logs the full exception, then picks a user message by matching text in
				// ex.ToString(). An exception that matches none of the checks is only logged.
				boolVal = false;
				AppShared.SetErrorLog("ITSPNRDetails btnPrint_Click: " + ex.ToString());
				string value = "The HANDLE is invalid";
				string value2 = "Exception from HRESULT";
				string value3 = "0x80131904";
				string value4 = "The network path was not found";
				string value5 = "The Trusted Connection dialog";
				string value6 = "PreviewReport.rpt";
				string value7 = "Could not load file or assembly";
				// This first group is matched case-insensitively by upper-casing both sides; the
				// later checks are case-sensitive.
				if (ex.ToString().ToUpper().Contains(value.ToUpper()) || ex.ToString().ToUpper().Contains(value2.ToUpper()) || ex.ToString().ToUpper().Contains(value3.ToUpper()) || ex.ToString().ToUpper().Contains(value4.ToUpper()))
				{
					msg = "You have enable loopback security check.\nPlease run Crystalreport and save PreviewReport.rpt file in Report Folder.";
					ZalviRen.Show(msg, "Kept", ZalviRen.MessageIcon.Error);
				}
				else if (ex.ToString().Contains(value5) && ex.ToString().Contains(value6) || ex.ToString().Contains(value7) || ex.ToString().Contains("KCTS") || ex.ToString().Contains("Logon failed"))
				{
					msg = "You do not have database security settings or your has not works.\nPlease run Ticketbook again and must be set to 'Integrated row in login' option. For more information, Please click [?] then [About].";
					ZalviRen.Show(msg, "Kept", ZalviRen.MessageIcon.Error);
				}
				else if (ex.ToString().Contains("Unable to update Login Info"))
				{
					msg = "Report not working completly. \nPlease run TictetBook again and must be configure in 'Database security settings'.";
					ZalviRen.Show(msg, "Kept", ZalviRen.MessageIcon.Error);
				}
				else if (ex.ToString().Contains("File is not found!"))
				{
					msg = "File PreviewReport.rpt is not found in Ticketbook Folder.";
					ZalviRen.Show(msg, "Kept", ZalviRen.MessageIcon.Error);
				}
				return boolVal;
			}
		}

		private void btnSeatDown_Click(object sender, EventArgs e)
		{
			// num stays 0 unless the reason dialog runs.
			int num = 0;
			frmReprintReason frmReprintReason = null;
			// A modify reason is asked for only when the setting is on, reasons exist and the
			// change-pickup box is checked; otherwise reason id 0 is sent.
			if (SyteVel.BM_IsAskModifyReason && ITSDatabase.dtModifyReasons.Rows.Count > 0 && chkChangePickup.Checked)
			{
				frmReprintReason = new frmReprintReason("Ticket Modify");
				DialogResult dialogResult = frmReprintReason.ShowDialog();
				num = AppShared.ConvertToInt32(frmReprintReason.Tag.ToString());
				frmReprintReason.Dispose();
			}
			// Saves the booking using the id loaded in FetchPNRDetails; the ticket number comes
			// from the label and the pickup from the combo's selected value.
			bool flag = ITSDatabase.UpdateJourneyInformation(busBookingId, AppShared.ConvertToInt32(lblTicketNo.Text), AppShared.ConvertToInt32(cmbChangePickup.SelectedValue), AppShared.SafeString(c09f37c6e62ada3f1fdf73cbbdbb3308c.Text), num, AppShared.SafeString(lblPhone1.Text));
			// On success the form closes; on failure nothing is shown and the form stays open.
			if (flag)
			{
				ZalviRen.Show("Record updated successfully.", "Kept", ZalviRen.MessageIcon.Information);
				btnClose_Click(pnlClose, new EventArgs());
			}
		}

		private void btnCancelBooking_Click(object sender, EventArgs e)
		{
			// The reprint and the update below run only on Yes; No leaves the booking as it is.
			if (ZalviRen.Show("Are you sure to Cancel this booking?", "Kept", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
			{
				// The save below runs whatever PrintReport returns, including when no voucher rows
				// were found.
				bool flag = PrintReport(AppShared.ConvertToInt32(lblTicketNo.Text));
			}
			else
			{
				return;
			}
			// btnSeatDown_Click does not read its sender, so this call performs exactly the same
			// save as a click on the save button.
			btnSeatDown_Click(btnSaveEntry, new EventArgs());
		}

		private void btnMoveToCounter_CheckedChanged(object sender, EventArgs e)
		{
			// The pickup list and the save button are usable only while the change-pickup box
			// is checked.
			cmbChangePickup.Enabled = chkChangePickup.Checked;
			btnSaveEntry.Enabled = chkChangePickup.Checked;
		}
	}
}
