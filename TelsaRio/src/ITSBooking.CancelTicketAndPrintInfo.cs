/*
 * Prints a cancellation slip for a ticket and puts the booking screen's city and route-time
 * selections back in place after a cancellation, a date change or a saved ticket.
 * UpdateCancelTicket reads the ticket's rows from ITSDatabase, asks before printing through a
 * Crystal Reports document, records the print count and then resets the booking form.
 * RecoverDateToUp and UpdatePrintInformation both set the from-city and to-city combos and call
 * their SelectedIndexChanged handlers directly. They share the form's Is_Binding flag, LastFromId
 * and LastToId, dtRouteTimeCount and dtSeatBookingData. Each method writes its exceptions to
 * AppShared.SetErrorLog and does not rethrow them.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using TelsaRio;
using TelsaRio.Class;
using TelsaRio.Class.Properties;


namespace TelsaRio
{
	public partial class ITSBooking : Form
	{
		/// <summary>
		/// Returns true when the ticket has print rows, even if the user then declines to print.
		/// Returns false when printing is disabled, the ticket has no rows, or an exception is
		/// thrown.
		/// </summary>
		private bool UpdateCancelTicket(int plTicketNo)
		{
			bool blnResult = false;
			ReportDocument reportDocument = null;
			try
			{
				if (SyteVel.CanPrintCancelTicket)
				{
					string strReportPath = "";
					// The company id goes before the fixed file name: with ReportFilePath
					// "C:\Reports\" and company "7" the path is
					// "C:\Reports\7ITS_Cancel_Ticket_Print_ALB.rpt", and the download URL gets
					// "7ITS_Cancel_Ticket_Print_ALB.rpt" appended.
					strReportPath = AppShared.ReportFilePath + AppShared.Company_Id_Session + "ITS_Cancel_Ticket_Print_ALB.rpt";
					if (!File.Exists(strReportPath))
					{
						// The report is downloaded only when the local file is missing, so later
						// calls reuse it. A failed download ends up in the catch block.
						AppShared.DownloadFile(AppShared.DownloadReportUrl + Path.GetFileName(strReportPath), strReportPath);
					}
					reportDocument = new ReportDocument();
					DataTable dtPrintData = ITSDatabase.FetchCancelTicketPrintData(AppShared.Company_Id_Session, plTicketNo);
					// The result is set before the prompt, so answering No still returns true.
					blnResult = (dtPrintData.Rows.Count > 0);
					if (dtPrintData.Rows.Count > 0)
					{
						// Button2 (No) is the default, so pressing Enter skips printing.
						if (ZalviRen.Show("NOte: This is a computer generated ticket ",
						  "Message", ZalviRen.MessageButtons.YesNo,
						   ZalviRen.MessageDefaultButton.Button2,
						   ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
						{
							reportDocument.FileName = strReportPath;
							reportDocument.SetDataSource(dtPrintData);
							reportDocument.Refresh();
							// The last page is read after Refresh, so the range covers the whole
							// report: one copy, uncollated, pages 0 through lastPageNumber.
							int lastPageNumber = reportDocument.FormatEngine.GetLastPageNumber(new ReportPageRequestContext());
							reportDocument.PrintToPrinter(1, false, 0, lastPageNumber);
							Application.DoEvents();
							// The print count is updated only when PrintToPrinter returns without
							// throwing.
							bool blnCountUpdated = ITSDatabase.SetTicketPrintCount(plTicketNo);
						}
					}
					else
					{
						ZalviRen.Show("Sorry; Ticket Not Exist",
						   "Message", ZalviRen.MessageIcon.Warning);
					}
				}
				else
				{
					ZalviRen.Show("Please contact your service provider to activate ticket print",
						   "Message", ZalviRen.MessageIcon.Warning);
				}
				// These resets run on every path that does not throw, including a declined print
				// and a missing ticket. Focus then returns to the from-city combo.
				ResetTicketInformation(update: true);
				Reset_Booking();
				bool temp;
				temp = cmbFromCity.Focus();
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				blnResult = false;
				AppShared.SetErrorLog("Exception While Cancel Ticket - Booking : " + ex.ToString());
				string strNullReference = "Object reference not set to an instance of an object.";
				string strNullReferenceType = "System.NullReferenceException";
				string strGridColumn = "DevExpress.XtraGrid.Columns.GridColumnCollection.get_Item";
				string strServiceProduct = "EggERP.UserControls.CashService.UC_ServiceProducts.SetProductID";
				string strUnhandled = "Unhandled exception has occurred in your application.";
				string strBindingManager = "BindingManagerBase";
				string strPrinterNotFound = "Specified Printer Not";
				// The exception is sorted by searching its full text, ToString() with the stack
				// trace included, and the first match wins. This first test ignores case. Text
				// that matches no test shows nothing and is only logged, and on any exception the
				// form is not reset.
				if (ex.ToString().ToUpper().Contains("RPT".ToUpper()) || ex.ToString().ToUpper().Contains("0x80004005 (E_FAIL)".ToUpper()) || (ex.ToString().ToUpper().Contains("Unable to open the physical file ".ToUpper()) || ex.ToString().ToUpper().Contains("network".ToUpper())))
				{
					msgBoxText = "Please Copy V-14 Folder from D:\\ to C:\\";
					ZalviRen.Show(msgBoxText,
					   "Message", ZalviRen.MessageIcon.Warning);
				}
				else if (ex.ToString().Contains(strNullReference) && ex.ToString().Contains(strNullReferenceType) || ex.ToString().Contains(strGridColumn) || (ex.ToString().Contains(strServiceProduct) || ex.ToString().Contains(strUnhandled)))
				{
					// && binds tighter than ||, so the null-reference case needs both the message
					// and the type name, while the grid-column, service-product or unhandled text
					// matches on its own. These tests are case-sensitive.
					msgBoxText = "An unhandled exception has Occurred Please Contact Your Service Provider";
					ZalviRen.Show(msgBoxText,
					   "Message", ZalviRen.MessageIcon.Warning);
				}
				else if (ex.ToString().Contains(strBindingManager))
				{
					msgBoxText = "An unhandled exception has Occurred Please Contact Your Service Provider";
					ZalviRen.Show(msgBoxText,
					   "Message", ZalviRen.MessageIcon.Warning);
				}
				else if (ex.ToString().Contains(strPrinterNotFound))
				{
					// This test comes last. A printer error whose text also contains "rpt"
					// anywhere, in any case, shows the report-folder message instead.
					msgBoxText = "Specified Printer Not Found";
					ZalviRen.Show(msgBoxText,
					   "Message", ZalviRen.MessageIcon.Warning);
				}
			}
			finally
			{
				// The report is released on every outcome: printed, declined or failed.
				if (reportDocument != null)
					reportDocument.Dispose();
			}
			return blnResult;
		}

		/// <summary>
		/// Keeps the last chosen route, cities and departure time after the booking date changes.
		/// Only when SyteVel.DateSet is 0; any other value just reapplies the default colour
		/// code. Exceptions are logged and swallowed, so a half-restored screen is possible.
		/// </summary>
		private void RecoverDateToUp()
		{
			try
			{
				int routeTimeId = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
				cmb_RouteTimeCount.SelectedValue = routeTimeId;

				//---Set Last From City
				if (dtFromCity.Rows.Count > 0)
				{
					// LastFromId and LastToId are refreshed only when their city tables have rows.
					// Otherwise they keep the earlier values.
					LastFromId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
				}
				//---Last To City
				if (dtToCity.Rows.Count > 0)
				{
					LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
				}
				// The dates are compared as day strings, so two values that differ only in time of
				// day count as the same date.
				string strSelectedDate = DtpDateTime.Value.ToString("dd-MM-yyyy");
				string strDefaultDate = cf26e84107df2f4860f1ee513f27cd9f8.ToString("dd-MM-yyyy");
				if (SyteVel.DateSet == 0)
				{
					if (strSelectedDate != strDefaultDate)
					{
						Reset_Booking(cf26e84107df2f4860f1ee513f27cd9f8);
						// If the last from-city is the branch city, the saved from and to cities
						// are applied again and a route time is picked.
						if (LastFromId == AppShared.Branch_CityId)
						{
							ApplyColorCode(cd7b96b28236fb15d452b906a0159003e);
							// Is_Binding is cleared around each
							// SelectedValue assignment and set again right after. Keep this
							// pairing when moving or adding selections.
							Is_Binding = false;
							cmbFromCity.SelectedValue = LastFromId;
							Is_Binding = true;
							// The handler is called directly after the flag is set back, so it
							// runs with Is_Binding true. The to-city assignment below follows the
							// same pairing.
							cmbFromCity_SelectedIndexChanged(cmbFromCity, new EventArgs());
							Is_Binding = false;
							cmbToCity.SelectedValue = LastToId;
							Is_Binding = true;
							DataTable filteredTimeFare = GetFilteredTimeFare(LastFromId, LastToId);
							int lastRouteTimeId = 0;
							if (dtRouteTimeCount.Rows.Count > 0)
							{
								// The first row of dtRouteTimeCount is used as the steps above
								// leave it. An id of 0 skips the route-time selection.
								lastRouteTimeId = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RTM_RouteTimeID"]);
							}
							if (lastRouteTimeId != 0)
							{
								DataTable dtRouteTime = dtRouteTimeCount.Copy();
								if (dtRouteTime.Rows.Count > 0)
								{
									// For id 12 the filter is "RTM_RouteTimeID = 12". On an empty
									// copy no filter is set, ToTable gives no rows and nothing is
									// selected.
									dtRouteTime.DefaultView.RowFilter = "RTM_RouteTimeID = " + lastRouteTimeId;
								}
								dtRouteTime = dtRouteTime.DefaultView.ToTable();
								if (dtRouteTime.Rows.Count > 0)
								{
									SetSelectedRouteTime(dtRouteTime.Rows[0]);
								}
							}
						}
						else
						{
							ApplyColorCode(cd7b96b28236fb15d452b906a0159003e);
							DataTable dtFareSheet = cd7b96b28236fb15d452b906a0159003e.Copy();
							if (dtFareSheet.Rows.Count > 0)
							{
								// The branch city is selected when any row has a TCM_CtityId other
								// than it. With branch 5 and rows 5 and 8, city 5 is chosen. If
								// every row is 5, the first city in dtFromCity is used.
								dtFareSheet.DefaultView.RowFilter = "TCM_CtityId <> " + AppShared.Branch_CityId;
							}
							dtFareSheet = dtFareSheet.DefaultView.ToTable();
							if (dtFareSheet.Rows.Count > 0)
							{
								Is_Binding = false;
								cmbFromCity.SelectedValue = AppShared.Branch_CityId;
								Is_Binding = true;
							}
							else if (dtFromCity.Rows.Count > 0)
							{
								Is_Binding = false;
								cmbFromCity.SelectedValue = AppShared.ConvertToInt32(dtFromCity.Rows[0]["TC_ID"]);
								Is_Binding = true;
							}
							cmbFromCity_SelectedIndexChanged(this, new EventArgs());
							if (dtToCity.Rows.Count > 0)
							{
								// LastToId is replaced by the first to-city loaded by the handler,
								// so the earlier destination is not kept in this branch.
								LastToId = AppShared.ConvertToInt32(dtToCity.Rows[0]["TC_ID"]);
							}
							Is_Binding = false;
							cmbToCity.SelectedValue = LastToId;
							Is_Binding = true;
							DataTable filteredTimeFare2 = GetFilteredTimeFare(LastFromId, LastToId);
						}
						// The first fare panel is shown and the other two hidden, and the seat
						// rows are cleared so no seats from the earlier date remain.
						activeFarePanel = c81c4ed73547a08f9719833ebc84d5f47;
						c81c4ed73547a08f9719833ebc84d5f47.Visible = true;
						ccb637d27e3704a558a6a01442afab287.Visible = false;
						c801eafa3c61961d37d2baa199745ff51.Visible = false;
						dtSeatBookingData.Rows.Clear();
					}
					else
					{
						// On the same date the route is rebuilt only when the last from-city is
						// not the branch city. selectedRouteTimeId goes to 0 so no route time
						// stays selected. Reset_Booking runs in both branches.
						if (LastFromId != AppShared.Branch_CityId)
						{
							ApplyColorCode(cd7b96b28236fb15d452b906a0159003e);
							DataTable dtOtherCities = cd7b96b28236fb15d452b906a0159003e.Copy();
							if (dtOtherCities.Rows.Count > 0)
							{
								dtOtherCities.DefaultView.RowFilter = "TCM_CtityId <> " + AppShared.Branch_CityId;
							}
							dtOtherCities = dtOtherCities.DefaultView.ToTable();
							if (dtOtherCities.Rows.Count > 0)
							{
								Is_Binding = false;
								cmbFromCity.SelectedValue = AppShared.Branch_CityId;
								Is_Binding = true;
							}
							else if (dtFromCity.Rows.Count > 0)
							{
								Is_Binding = false;
								cmbFromCity.SelectedValue = AppShared.ConvertToInt32(dtFromCity.Rows[0]["TC_ID"]);
								Is_Binding = true;
							}
							cmbFromCity_SelectedIndexChanged(this, new EventArgs());
							if (dtToCity.Rows.Count > 0)
							{
								LastToId = AppShared.ConvertToInt32(dtToCity.Rows[0]["TC_ID"]);
							}
							Is_Binding = false;
							cmbToCity.SelectedValue = LastToId;
							Is_Binding = true;
							selectedRouteTimeId = 0;
							DataTable filteredTimeFare3 = GetFilteredTimeFare(LastFromId, LastToId);
							c81c4ed73547a08f9719833ebc84d5f47.Visible = true;
							ccb637d27e3704a558a6a01442afab287.Visible = false;
							activeFarePanel = c81c4ed73547a08f9719833ebc84d5f47;
							c801eafa3c61961d37d2baa199745ff51.Visible = false;
							dtSeatBookingData.Rows.Clear();
						}
						else
						{
							ApplyColorCode();
						}
						Reset_Booking(cf26e84107df2f4860f1ee513f27cd9f8);
					}
				}
				else
				{
					ApplyColorCode();
				}
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog("Recover Date to up : " + ex.ToString());
			}
		}

		/// <summary>
		/// Loads the return leg of a saved ticket: the ticket's to-city becomes the from-city and
		/// its from-city becomes the to-city. Then the PNR is entered and the first route time is
		/// picked.
		/// </summary>
		private void UpdatePrintInformation(TelsaRio.Class.Properties.PROP_SaveTicket pConSaveTicket)
		{
			int fromCityId = 0;
			int toCityId = 0;
			try
			{
				fromCityId = AppShared.ConvertToInt32(pConSaveTicket.RTM_FromCityID);
				toCityId = AppShared.ConvertToInt32(pConSaveTicket.RTM_ToCityID);
				DataTable dtFareSheet = new DataTable();
				// From city 3 to city 9 gives "TCM_CtityId <> 9 AND TCM_OtherSeatId=3". If
				// rtPickUpDropData has no tables, the empty new table leads to the warning.
				string strFilter = "TCM_CtityId <> " + toCityId + " AND TCM_OtherSeatId=" + fromCityId;
				if (rtPickUpDropData.Tables.Count > 0)
				{
					dtFareSheet = rtPickUpDropData.Tables[0].Copy();
					if (dtFareSheet.Rows.Count > 0)
					{
						dtFareSheet.DefaultView.RowFilter = strFilter;
					}
					dtFareSheet = dtFareSheet.DefaultView.ToTable();
				}
				if (dtFareSheet.Rows.Count == 0)
				{
					ApplyColorCode();
					// The to-city is named first, which matches the reversed direction about to be
					// set.
					msgBoxText = "No such Route..." + cmbToCity.Text + " / " + cmbFromCity.Text + " not Allotted";
					ZalviRen.Show(msgBoxText,
 "Message", ZalviRen.MessageIcon.Warning);
				}
				else
				{
					ApplyColorCode(cd7b96b28236fb15d452b906a0159003e);
					Is_Binding = false;
					cmbFromCity.SelectedValue = toCityId;
					Is_Binding = true;
					cmbFromCity_SelectedIndexChanged(cmbFromCity, new EventArgs());
					Is_Binding = false;
					cmbToCity.SelectedValue = fromCityId;
					Is_Binding = true;
					// The handlers run after the combos are set, so dtRouteTimeCount reflects the
					// reversed route before its first row is read.
					cmbToCity_SelectedIndexChanged(cmbFromCity, new EventArgs());
					BookingFormKeyPress(pConSaveTicket.JM_PNRNO.ToString());
					int routeTimeId = 0;
					if (dtRouteTimeCount.Rows.Count > 0)
					{
						routeTimeId = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RTM_RouteTimeID"]);
					}
					// The panels and seat rows are reset only when a non-zero route time was
					// found. Otherwise the selection is left as the handlers set it.
					if (routeTimeId != 0)
					{
						dtFareSheet = dtRouteTimeCount.Copy();
						if (dtFareSheet.Rows.Count > 0)
						{
							dtFareSheet.DefaultView.RowFilter = "RTM_RouteTimeID = " + routeTimeId;
						}
						dtFareSheet = dtFareSheet.DefaultView.ToTable();
						if (dtFareSheet.Rows.Count > 0)
						{
							SetSelectedRouteTime(dtFareSheet.Rows[0]);
							LoadSelectedRouteTime(dtFareSheet.Rows[0]);
						}
						c81c4ed73547a08f9719833ebc84d5f47.Visible = true;
						ccb637d27e3704a558a6a01442afab287.Visible = false;
						c801eafa3c61961d37d2baa199745ff51.Visible = false;
						dtSeatBookingData.Rows.Clear();
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are only logged. The user sees no message, and the combos may be left
				// partly set.
				AppShared.SetErrorLog("Update Print Information: " + ex.ToString());
			}
		}
	}
}
