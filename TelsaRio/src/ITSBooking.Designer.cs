using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Windows.Forms.Design;

namespace TelsaRio
{
	public partial class ITSBooking: System.Windows.Forms.Form
	{
		#region  "Change Reports Settings"

		private void FillDropDownReports()
		{
			int iSerialNo = 0;
			dtReportNames = new DataTable();

			DataColumn strColumnReportNames = dtReportNames.Columns.Add("strColumnReportNames", typeof(System.String));
			DataColumn strColumnReportNames_ID = dtReportNames.Columns.Add("strColumnReportNames_ID", typeof(System.Int32));

			iSerialNo = 45056;

			#region "Reports bounded on Branch"
			AddItemBoundedOnRights(ref iSerialNo, "City Wise Pickup-Drop Report", 54056, AppShared.UserRightsForReportsView.AllowCityPickUpWiseChart);
			AddItemBoundedOnRights(ref iSerialNo, "Sub Route Wise Chart Report", 54060, AppShared.UserRightsForReportsView.AllowSubRouteWise);
			AddItemBoundedOnRights(ref iSerialNo, "Branch / User Wise Collection Report", 54064, AppShared.UserRightsForReportsView.AllowBranchUserWiseCollection);
			AddItemBoundedOnRights(ref iSerialNo, "Seat Wise Inquiry Report", 54068, AppShared.UserRightsForReportsView.AllowSeatNumberWiseChart);
			AddItemBoundedOnRights(ref iSerialNo, "Passenger Booking Report", 54072, AppShared.UserRightsForReportsView.AllowPassengerBookingReport);
			AddItemBoundedOnRights(ref iSerialNo, "Main Route Wise Consolidated  Chart Report", 54076, AppShared.UserRightsForReportsView.AllowMainRouteWiseChart);
			AddItemBoundedOnRights(ref iSerialNo, "Seat Allocation Chart", 54080, AppShared.UserRightsForReportsView.AllowSeatAllocationChart);
			AddItemBoundedOnRights(ref iSerialNo, "Time & Branch Wise Memo", 54084, AppShared.UserRightsForReportsView.AllowTimeBranchWiseMemo);
			AddItemBoundedOnRights(ref iSerialNo, "Time & All Branch Wise Memo", 54088, AppShared.UserRightsForReportsView.AllowTimeAllBranchWiseMemo);
			AddItemBoundedOnRights(ref iSerialNo, "All Day Branch Wise Memo", 54092, AppShared.UserRightsForReportsView.AllowAllDayMemo);
			AddItemBoundedOnRights(ref iSerialNo, "All Day & All Branch Wise Memo", 54096, AppShared.UserRightsForReportsView.AllowAllDayMemoBranchWise);
			AddItemBoundedOnRights(ref iSerialNo, "Booking & Cancel Report (As On Date)", 38396, AppShared.UserRightsForReportsView.AllowBooking_Cancel_ReportByRouteTime);
			AddItemBoundedOnRights(ref iSerialNo, "Seat Arrangement Report", 54104, AppShared.UserRightsForReportsView.AllowSeatArrangementReport);
			AddItemBoundedOnRights(ref iSerialNo, "Charts & Report", 54108, AppShared.UserRightsForReportsView.AllowBranchUserWiseRefund);
			AddItemBoundedOnRights(ref iSerialNo, "Sub Route Wise Ticket Count", 54112, AppShared.UserRightsForReportsView.AllowSubRouteWiseTicketCount);
			AddItemBoundedOnRights(ref iSerialNo, "City Drop Up Wise chart", 54116, AppShared.UserRightsForReportsView.AllowCityDropUpWiseChart);
			AddItemBoundedOnRights(ref iSerialNo, "Route Departure Report", 54120, AppShared.UserRightsForReportsView.AllowRouteDepartureReport);
			AddItemBoundedOnRights(ref iSerialNo, "Route Memo", 54124, AppShared.UserRightsForReportsView.AllowRouteMEMO);
			AddItemBoundedOnRights(ref iSerialNo, "Pickup Wise Inquiry", 54128, AppShared.UserRightsForReportsView.AllowPickupWiseInquiry);
			AddItemBoundedOnRights(ref iSerialNo, "Main Route Wise Passenger Details", 54132, AppShared.UserRightsForReportsView.AllowMainRouteWisePassengerDetails);
			AddItemBoundedOnRights(ref iSerialNo, "Route Time Booking Memo", 54136, AppShared.UserRightsForReportsView.AllowRouteTimeBookingMemo);
			AddItemBoundedOnRights(ref iSerialNo, "Bus Income / Receipts", 54140, AppShared.UserRightsForReportsView.AllowBusIncomeReceipt);
			AddItemBoundedOnRights(ref iSerialNo, "City Wise - Seat Chart Report", 54144, AppShared.UserRightsForReportsView.AllowCityWiseSeatChartReport);
			AddItemBoundedOnRights(ref iSerialNo, "Bulk Ticket Print(Online)", 54148, AppShared.UserRightsForReportsView.AllowBulkTicketPrint);
			#endregion
			DataRow newRowForEmptySelection;

			#region "Testing Reports"
			AddItemBoundedOnRights(ref iSerialNo, "P N R Wise Amenities", 55056, AppShared.UserRightsForReportsView.RA_PNRWiseAmenities);
			AddItemBoundedOnRights(ref iSerialNo, "Route Pickup Drop Chart", 55060, AppShared.UserRightsForReportsView.RA_RoutePickupDropChart);
			AddItemBoundedOnRights(ref iSerialNo, "Daily Route_Time Booking Memo", 55068, AppShared.UserRightsForReportsView.RA_DailyRouteTimeWiseMemo);
			AddItemBoundedOnRights(ref iSerialNo, "Future Booking Graph", 55072, AppShared.UserRightsForReportsView.RA_FutureBookingGraph);
			AddItemBoundedOnRights(ref iSerialNo, "City Pickup_Drop Wise chart", 33400, AppShared.UserRightsForReportsView.RA_CityPickupDropWisechart);
			AddItemBoundedOnRights(ref iSerialNo, "Passenger Pickup Drop Report", 55076, AppShared.UserRightsForReportsView.RA_PickupDropReport);
			AddItemBoundedOnRights(ref iSerialNo, "Reservation Detail Report", 55080, AppShared.UserRightsForReportsView.RA_ReservationDetailReport);
			AddItemBoundedOnRights(ref iSerialNo, "Passenger List", 55084, AppShared.UserRightsForReportsView.RA_PassengerList);
			AddItemBoundedOnRights(ref iSerialNo, "Departure Report", 55088, AppShared.UserRightsForReportsView.RA_DepartureReportSeatWise);
			AddItemBoundedOnRights(ref iSerialNo, "Seat Wise Inquiry Report", 55092, AppShared.UserRightsForReportsView.RA_SeatWiseInquiryReport);
			AddItemBoundedOnRights(ref iSerialNo, "Branch Wise Inquiry Report", 55096, AppShared.UserRightsForReportsView.RA_BranchWiseInquiryReport);
			AddItemBoundedOnRights(ref iSerialNo, "Reservation Detail Report - Amount", 55098, AppShared.UserRightsForReportsView.RA_ReservationDetailReport_Amount);
			AddItemBoundedOnRights(ref iSerialNo, "Reservation Detail Report - Summary", 55102, AppShared.UserRightsForReportsView.RA_ReservationDetailsReport_Summary);
			AddItemBoundedOnRights(ref iSerialNo, "Via City Report", 55106, AppShared.UserRightsForReportsView.RA_ViaCityReport);
			AddItemBoundedOnRights(ref iSerialNo, "Branch On Ward Report", 55110, AppShared.UserRightsForReportsView.RA_BranchOnWardReport);
			AddItemBoundedOnRights(ref iSerialNo, "Letest Booking Report", 55114, AppShared.UserRightsForReportsView.RA_LetestBookingReport);
			AddItemBoundedOnRights(ref iSerialNo, "Passenger Pickup Drop Chart", 55118, AppShared.UserRightsForReportsView.RA_PassengerPickupDropChart);
			#endregion

			if (dtReportNames.Rows.Count == 0)
			{
				newRowForEmptySelection = dtReportNames.NewRow();
				newRowForEmptySelection["strColumnReportNames"] = "<<No Rights>>";
				newRowForEmptySelection["strColumnReportNames_ID"] = 0;
				dtReportNames.Rows.Add(newRowForEmptySelection);
				CmbReports.Enabled = false;
			}
			else
			{   
				CmbReports.Enabled = true;
			}
			CmbReports.DataSource = dtReportNames;
			CmbReports.DisplayMember = "strColumnReportNames";
			CmbReports.ValueMember = "strColumnReportNames_ID";
			CmbReports.MaxDropDownItems = dtReportNames.Rows.Count;

		}

		private void AddItemBoundedOnRights(ref int nSrno, string strReportName, int nRepID, bool rights)
		{
			if (rights)
			{
				DataRow newRow = dtReportNames.NewRow();
				newRow["strColumnReportNames"] = strReportName;
				newRow["strColumnReportNames_ID"] = nRepID;
				dtReportNames.Rows.Add(newRow);
				nSrno += 1;
			}
		}


		#endregion

		private void ChangeMenu(bool state)
		{
			enableDisableMenu(state, state == AppShared.trueBool);
			c7162fea24f0b12b41d6bbfe4b4b6a585.BorderStyle = System.Windows.Forms.BorderStyle.None;
		}

		private void ChangeOperation(AppShared.OperationType value)
		{
			currentOperationType = value;
			ChangeMenu(currentOperationType == AppShared.OperationType.itsNone);
		}

		#region Setting caption

		public void SetMultiColorCaption()
		{
			String strAppTitle = "";
			strAppTitle = AppShared.Branch_Name;
			c7092c28e0bb9f6d256590af2beb14b63.Controls.Clear();
			c7092c28e0bb9f6d256590af2beb14b63.BorderStyle = System.Windows.Forms.BorderStyle.None;
			c7092c28e0bb9f6d256590af2beb14b63.ForeColor = System.Drawing.Color.Cyan;
          
			c7092c28e0bb9f6d256590af2beb14b63.Width = 646;
			c7092c28e0bb9f6d256590af2beb14b63.Height = 40;

			strAppTitle = strAppTitle.ToUpper();
		   
			int l = 5 ,t = 15, start = 0;
			while (start < strAppTitle.Length)
			{
				char hi = strAppTitle[start];


				if (hi.ToString().Trim() == "")
				{
					l = l + 5;
					

				}

				else
				{
					Label x = new Label();
					x.Name = "CaptionX" + (start + 1);
					x.Location = new Point(l, t);
					x.Text = hi.ToString();
					x.Text = ((x.Text.ToString()) == " " ? "          " : x.Text);

					x.AutoSize = true;
					if ((hi.ToString()) != " ")
					{
						x.Size = new Size(23, 28);
						
					}
					else
					{
						x.Size = new Size(12, 26);
						
					}
					
					x.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				   
					x.Font = new System.Drawing.Font("Calibri", 16, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					c7092c28e0bb9f6d256590af2beb14b63.Controls.Add(x);

					if ((hi.ToString()) != " ")
					{
						l = l + 35;
					}
					else
					{
						l = l + 8;
					}
				}
				start = start + 1;

			}

			c7092c28e0bb9f6d256590af2beb14b63.Visible = true;
			cf656e5255a80ab943eb5c7a8764e5acf.Stop();
			cf656e5255a80ab943eb5c7a8764e5acf.Start();



		}

		
		#endregion

		private bool CheckArrangementXferRights(int seatRouteId, string sDate, int zone_Id, int branch_id, string sTime, out string strMsg)
		{
			strMsg = "";
			bool result = true;
			DataTable dt = ITSDatabase.CheckArrangementXfer(seatRouteId, sDate, sTime, zone_Id, branch_id);

			if (dt.Rows.Count == 0)
				result = false;
			else
			{
				if (AppShared.SafeString(dt.Rows[0]["strColumnArrangementTransferedToZone"]) != "")
				{
					strMsg = "ARRANGEMENT xXFERD TO  " + AppShared.SafeString(dt.Rows[0]["strColumnArrangementTransferedToZone"]).ToUpper() + " \n";
				}

				if (strMsg != "" && AppShared.SafeString(dt.Rows[0]["strColumnArrangementTransferedByBranchName"]) != "")
				{
					strMsg += "  ARRANGEMENT xXFERD BY BRANCH " + AppShared.SafeString(dt.Rows[0]["strColumnArrangementTransferedByBranchName"]).ToUpper() + " \n";
				}
				else if (AppShared.SafeString(dt.Rows[0]["strColumnArrangementTransferedByBranchName"]) != "")
				{
					strMsg = "  ARRANGEMENT xXFERD BY BRANCH " + AppShared.SafeString(dt.Rows[0]["strColumnArrangementTransferedByBranchName"]).ToUpper() + " \n";
				}

				result = false;
			}
		   
			 return result;

		}

		private void FillBonusCode()
		{
			DataTable dt = new DataTable();
			AssignDataToComboBox(dt);

		}

	}
}
