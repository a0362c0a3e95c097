/*
 * Fills the PNR detail form from the first row of pnrTable, copying booking, route, fare,
 * passenger and station columns into labels and text boxes and marking OCBR and staff bookings. It
 * builds a dbParameters object from that row, uses it to fetch the journey's pickup points into
 * cmbPickup, then passes the same identifiers to BusDetailsFill. Button states depend on the
 * pickup method and user rights. The layout shifts down to make room for the void panel when the
 * row has a void reason. An empty table closes the form, and any exception is written to the error
 * log.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
	public partial class ITSPNRDetails : Form
	{
		/// <summary>
		/// Reads only row 0 of pnrTable, so pnrTable must be loaded before this runs; companyId is
		/// set as a side effect for other members of the form.
		/// </summary>
		private void FillPnrDetails()
		{
			try
			{
				if (pnrTable.Rows.Count > 0)
				{
					DataRow row = pnrTable.Rows[0];
					// Cleared first so a booking that is not OCBR shows no status text left over
					// from an earlier fill.
					lblOcbrStatus.Text = "";
					companyId = AppShared.ConvertToInt32(row["CM_CompanyID"]);
					lblPnrNo.Text = AppShared.SafeString(row[StringPool.Get(10624)]);
					lblCompanyName.Text = AppShared.SafeString(row[StringPool.Get(333183)]);
					// A suffix is appended to the company name only when one column matches a
					// pooled value, and a second column picks which suffix; any unmatched value
					// falls through to the final else suffix.
					if (AppShared.ConvertToInt32(row[StringPool.Get(30970)]) == NumberPool.Get(232338))
					{
						if (AppShared.ConvertToInt32(row[StringPool.Get(75934)]) == NumberPool.Get(232342))
						{
							lblCompanyName.Text += StringPool.Get(333222);
						}
						else if (AppShared.ConvertToInt32(row[StringPool.Get(75934)]) == NumberPool.Get(232346))
						{
							lblCompanyName.Text += StringPool.Get(333241);
						}
						else if (AppShared.ConvertToInt32(row[StringPool.Get(75934)]) == NumberPool.Get(232350))
						{
							lblCompanyName.Text += StringPool.Get(333254);
						}
						else
						{
							lblCompanyName.Text += StringPool.Get(333267);
						}
					}
					// If converting or formatting the date throws, the label keeps the raw value
					// assigned on the first line and filling continues.
					try
					{
						lblJourneyDate.Text = AppShared.SafeString(row["Archive_DateOfJourney"]);
						DateTime journeyDate = AppShared.ConvertToDateTime(row["Archive_DateOfJourney"]);
						lblJourneyDate.Text = journeyDate.ToString(StringPool.Get(28338))
							+ StringPool.Get(4354)
							+ AppShared.SafeString(row[StringPool.Get(10717)])
							+ StringPool.Get(4354)
							+ AppShared.SafeString(row[StringPool.Get(98749)]);
					}
					catch
					{
					}
					// Tag holds the raw journey-from value alongside the formatted display text.
					lblJourneyDate.Tag = AppShared.SafeString(row["JM_JourneyFrom"]);
					lblBookedBy.Text = AppShared.SafeString(row[StringPool.Get(10641)]);
					lblFromTo.Text = AppShared.SafeString(row[StringPool.Get(19049)]) + StringPool.Get(35621) + AppShared.SafeString(row[StringPool.Get(19074)]);
					lblDepartureTime.Text = AppShared.SafeString(row[StringPool.Get(10717)]);
					lblRoute.Text = AppShared.SafeString(row["RM_RouteID"]) + StringPool.Get(20589) + AppShared.SafeString(row[StringPool.Get(234427)]);
					lblRoute.Tag = AppShared.SafeString(row["RM_RouteID"]);
					lblRouteTime.Text = AppShared.SafeString(row[StringPool.Get(17592)]);
					lblRouteTime.Tag = AppShared.SafeString(row["RT_RouteTimeID"]);
					lblBusType.Text = AppShared.SafeString(row[StringPool.Get(35656)]);
					lblSeats.Text = AppShared.SafeString(row[StringPool.Get(12820)]);
					lblTotalFare.Text = StringPool.Get(144536) + AppShared.ConvertToDouble(row[StringPool.Get(10784)]).ToString(StringPool.Get(62));
					lblBookingDate.Text = AppShared.SafeString(row[StringPool.Get(12788)]);
					// ReadOnly is true when the modify-name/phone right, turned into 0 or 1,
					// equals the pooled number.
					txtPassengerName.ReadOnly = (AppShared.UserRightsGA.AllowModifyNamephone ? 1 : 0) == NumberPool.Get(232378);
					txtPassengerName.Text = AppShared.SafeString(row[StringPool.Get(35692)]);
					txtPhone.Text = AppShared.SafeString(row[StringPool.Get(73433)]);
					txtEmail.Text = AppShared.SafeString(row[StringPool.Get(333288)]);
					txtRemarks.Text = AppShared.SafeString(row[StringPool.Get(94616)]);
					lblAgent.Text = AppShared.SafeString(row[StringPool.Get(163472)]);
					lblBranch.Text = AppShared.SafeString(row[StringPool.Get(17490)]);
					lblOcbrStatus.ForeColor = Color.Red;
					lblOcbrStatus.Visible = NumberPool.Get(232382) != 0;
					lblBookingType.Text = StringPool.Get(325198);
					// Communication id 2 marks an OCBR booking. The booking type gets the OCBR
					// code appended when one exists, and the status label shows the passenger
					// status column or falls back to "OCBR BOOKING" when that column is empty.
					if (AppShared.ConvertToInt32(row["OCSM_OpCommunicationID"]) == 2)
					{
						lblOcbrStatus.Visible = NumberPool.Get(232390) != 0;
						lblBookingType.Text = StringPool.Get(325198);
						if (AppShared.SafeString(row["OCSM_OCBRCode"]) != "")
						{
							lblBookingType.Text = lblBookingType.Text + StringPool.Get(333338) + AppShared.SafeString(row["OCSM_OCBRCode"]) + StringPool.Get(3232);
						}
						if (AppShared.SafeString(row["PM_PassengerMartialStatus"]) != "")
						{
							lblOcbrStatus.Text = AppShared.SafeString(row["PM_PassengerMartialStatus"]);
						}
						else
						{
							lblOcbrStatus.Text = "OCBR BOOKING";
						}
					}
					// These identifiers all come from the same row and drive both the pickup query
					// and BusDetailsFill. The date uses yyyy-MMM-dd, so the month is an
					// abbreviated name rather than a number.
					dbParameters dbParameters = new dbParameters();
					dbParameters.CM_CompanyID = AppShared.ConvertToInt32(row["CM_CompanyID"]);
					dbParameters.RM_RouteID = AppShared.ConvertToInt32(row["RM_RouteID"]);
					dbParameters.RT_RouteTimeID = AppShared.ConvertToInt32(row["RT_RouteTimeID"]);
					dbParameters.JM_JourneyFrom = AppShared.ConvertToInt32(row["JM_JourneyFrom"]);
					dbParameters.JM_JourneyTo = AppShared.ConvertToInt32(row["JM_JourneyTo"]);
					dbParameters.JM_JourneyStartDate = AppShared.ConvertToDateTime(row["Archive_DateOfJourney"]).ToString("yyyy-MMM-dd");
					DataTable pickupTable = ITSDatabase.FetchPickUpDrop_AllRoute(dbParameters);
					// The point-type filter is applied only when rows came back; ToTable then
					// materialises either the filtered view or the unfiltered table.
					if (pickupTable.Rows.Count > 0)
					{
						pickupTable.DefaultView.RowFilter = "PointDetail_PointType = '" + AppShared.SafeString(row[StringPool.Get(19049)]) + "'";
					}
					pickupTable = pickupTable.DefaultView.ToTable();
					cmbPickup.DataSource = pickupTable;
					cmbPickup.DisplayMember = "PointDetail_PointName";
					cmbPickup.ValueMember = "PointDetail_PointID";
					int pickupStationId = AppShared.ConvertToInt32(row["PickUp_StationID"]);
					// A copy is filtered to the stored pickup station, so SelectedValue is set
					// only when that id is among the listed points; otherwise the combo keeps its
					// default selection.
					DataTable dataTable = pickupTable.Copy();
					dataTable.DefaultView.RowFilter = "PointDetail_PointID = " + pickupStationId;
					dataTable = dataTable.DefaultView.ToTable();
					if (dataTable.Rows.Count > 0)
					{
						cmbPickup.SelectedValue = pickupStationId;
					}
					// Convert.ToDateTime throws on a DBNull journey date, which sends control to
					// the outer catch and leaves every field below unfilled.
					BusDetailsFill(dbParameters.CM_CompanyID, AppShared.ConvertToInt32(row["RM_RouteID"]), AppShared.ConvertToInt32(row["RT_RouteTimeID"]), AppShared.ConvertToInt32(row["JM_JourneyFrom"]), Convert.ToDateTime(row["Archive_DateOfJourney"]).ToString("yyyy-MMM-dd"), AppShared.ConvertToInt32(row["JM_JourneyID"]));
					txtStationContact.Text = AppShared.SafeString(row["Station_ContactNumber"]);
					txtStationEmergency.Text = AppShared.SafeString(row["Station_EmergencyNumber"]);
					txtStationAddress.Text = AppShared.SafeString(row["Station_Address"]);
					txtStationInCharge.Text = AppShared.SafeString(row["ContactPerson_StationInCharge"]);
					lblFromCity.Text = AppShared.SafeString(row[StringPool.Get(190989)]).ToUpper();
					lblFromCity.Text = lblFromCity.Text + StringPool.Get(27076) + AppShared.SafeString(row[StringPool.Get(147453)]).ToUpper();
					lblToCity.Text = AppShared.SafeString(row[StringPool.Get(333524)]).ToUpper();
					lblToCity.Text = lblToCity.Text + StringPool.Get(27076) + AppShared.SafeString(row[StringPool.Get(333553)]).ToUpper();
					// Journey status Z, compared after ToUpper so lowercase also matches, marks a
					// staff booking; any other value, including empty, is shown as public.
					if (AppShared.SafeString(row["JourneyType_JourneyStatus"]).ToUpper() == "Z")
					{
						lblBookingCategory.Text = "STAFF BOOKING";
					}
					else
					{
						lblBookingCategory.Text = "PUBLIC BOOKING";
					}
					// Contact and emergency numbers are blanked unless the column matches one
					// pooled value, and address and in-charge are blanked unless it matches
					// another, so each pair shows only in its own case.
					if (AppShared.ConvertToInt32(row[StringPool.Get(30970)]) != NumberPool.Get(232402))
					{
						txtStationContact.Text = "";
						txtStationEmergency.Text = "";
					}
					if (AppShared.ConvertToInt32(row[StringPool.Get(30970)]) != NumberPool.Get(232406))
					{
						txtStationAddress.Text = "";
						txtStationInCharge.Text = "";
					}
					pnlVoid.BackColor = lblBookingType.ForeColor;
					// The void button is offered only for bookings without a void reason.
					btnVoid.Visible = (AppShared.SafeString(row["JM_VoidReason"]) == "");
					// Checking the column lets tables without PickUp_Method fall back to plain
					// reprint rights. SMS pickups always lose modify and cancel. They may reprint
					// only when both the pickup-change right and OCBR_AllowReprint are set, and
					// even then only with AllowRePrint.
					if (pnrTable.Columns.Contains("PickUp_Method"))
					{
						if (AppShared.SafeString(row["PickUp_Method"]) == "SMS")
						{
							if (AppShared.UserRightsGA.GA_AllowPickupChangeInModify && SyteVel.OCBR_AllowReprint)
							{
								btnReprint.Enabled = AppShared.UserRightsGA.AllowRePrint;
							}
							else
							{
								btnReprint.Enabled = false;
							}
							btnModify.Enabled = false;
							btnCancelTicket.Enabled = false;
						}
						else
						{
							btnReprint.Enabled = AppShared.UserRightsGA.AllowRePrint;
						}
					}
					else
					{
						btnReprint.Enabled = AppShared.UserRightsGA.AllowRePrint;
					}
					lblClassCode.Text = AppShared.SafeString(row["CM_CompanyClassCodeDesc"]);
					lblFormSubmitPlace.Text = AppShared.SafeString(row["PM_FormSubmitPlace"]);
					// With no void reason the passenger list is 200 high and the buttons sit at y
					// 704. A voided booking shrinks the list to 155 and moves the buttons to y
					// 750, so the visible void panel fits above them.
					if (AppShared.SafeString(row["JM_VoidReason"]) == "")
					{
						lvwPassengers.Size = new Size(1200, 200);
						btnCancelTicket.Location = new Point(11, 704);
						btnReprint.Location = new Point(105, 704);
						btnPrintTicket.Location = new Point(198, 704);
						btnSave.Location = new Point(598, 704);
						btnClose.Location = new Point(1057, 704);
						pnlVoid.Visible = false;
					}
					else
					{
						lvwPassengers.Size = new Size(1200, 155);
						btnCancelTicket.Location = new Point(11, 750);
						btnReprint.Location = new Point(105, 750);
						btnPrintTicket.Location = new Point(198, 750);
						btnSave.Location = new Point(598, 750);
						btnClose.Location = new Point(1057, 750);
						pnlVoid.Visible = true;
						lblVoidRemarks.Text = AppShared.SafeString(row["PM_VoidRemarks"]);
						lblVoidBy.Text = AppShared.SafeString(row[StringPool.Get(332067)]);
						lblVoidReason.Text = AppShared.SafeString(row["JM_VoidReason"]);
						lblVoidDate.Text = AppShared.SafeString(row[StringPool.Get(84761)]);
						lblVoidRemarks.Visible = NumberPool.Get(232530) != 0;
						lblVoidBy.Visible = NumberPool.Get(232534) != 0;
						lblVoidReason.Visible = NumberPool.Get(232538) != 0;
						lblVoidDate.Visible = NumberPool.Get(232542) != 0;
					}
				}
				else
				{
					// With no PNR row there is nothing to show, so the layout is reset to the
					// non-void state and the form closes.
					lvwPassengers.Size = new Size(1200, 200);
					btnCancelTicket.Location = new Point(11, 704);
					btnReprint.Location = new Point(105, 704);
					btnPrintTicket.Location = new Point(198, 704);
					pnlVoid.Visible = false;
					this.Close();
				}
			}
			catch (Exception ex)
			{
				// The exception text is logged and not rethrown, so the form stays open with
				// whatever was filled before the failure.
				AppShared.SetErrorLog("ITSPNRSearch(Function=Form_Load): " + ex.ToString());
			}
		}
	}
}
