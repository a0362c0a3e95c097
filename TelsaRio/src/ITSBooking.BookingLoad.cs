/*
 * On form load, sets three controls' visibility from SyteVel settings and resets the ticket
 * counters. Unless Is_Binding is set or dtToCity has no rows, it then stores the selected from and
 * to city ids, rebuilds the pickup and drop combo sources, clears dtColorCodes and filters
 * schedules with "Back". FormatPoint runs one database fetch per schedule row and writes a
 * "Display" label built from time, seats, vehicle type, service code, route code and the boarding
 * and drop codes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Web;
using System.Windows.Forms;

namespace TelsaRio
{
	public partial class ITSBooking : System.Windows.Forms.Form
	{
		
		//Form event
		private void fBooking_Load(object sender, EventArgs e)
		{
			caaf3c1efece57456b223d4f01c402f1a.Visible = SyteVel.ISShowVehicreGroupDate;
			cfd1acef58f826ca327de855d513ea190.Visible = SyteVel.ISShowVehicreGroupPoint;
			cb3f594851cb804c72d9f18122c97252a.Visible = SyteVel.IsMultipleVehicleType;
			totalTicketCount = -1;
			pendingTicketCount = 0;
			scannedTicketCount = 0;
			
			// SetFormLoading runs before the early exit, so it happens even when loading stops
			// here.
			SetFormLoading();
			if ((Is_Binding) || (dtToCity.Rows.Count == 0))
			{
				return;
			}
			suppressAutoTab = false;
			
			c599657bdb61827d82baceb654d9da4ca.Rows.Clear();
			// LastFromId and LastToId hold the city combo selections as they are before the
			// schedule filter runs.
			LastFromId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
			LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
			// The pickup and drop lists start from a single placeholder row each time the form
			// loads.
			CreateCombody();
			
			loadChartMode = AppShared.LoadChart.None;
			
			dtColorCodes.Rows.Clear();
			_FilterBookingSchedule("Back");
			
			
		}
		
		/// <summary>
		/// Builds two separate tables with the same five columns, so the pickup and drop combos
		/// never share a data source. Each starts with a "&lt;Select Point&gt;" row whose Code is
		/// 0, and Code is the value member. Land_Mark is left unset in that row. Any exception is
		/// only logged, which can leave a combo unbound.
		/// </summary>
		private void CreateCombody()
		{
			
			try
			{
				dtPickUpDrop = new DataTable();
				
				dtPickUpDrop.Columns.Add("Name", typeof(string));
				DataColumn column1 = dtPickUpDrop.Columns.Add("Code", typeof(int));
				DataColumn column2 = dtPickUpDrop.Columns.Add("Address", typeof(string));
				DataColumn column3 = dtPickUpDrop.Columns.Add("Arr_Time", typeof(string));
				DataColumn column4 = dtPickUpDrop.Columns.Add("Land_Mark", typeof(string));
				
				DataRow row1 = dtPickUpDrop.NewRow();
				row1["Name"] = "<Select Point>";
				row1["Code"] = 0;
				row1["Arr_Time"] = "";
				row1["Address"] = "";
				
				dtPickUpDrop.Rows.Add(row1);
				cmbPickUpPoint.DataSource = dtPickUpDrop;
				cmbPickUpPoint.DisplayMember = "Name";
				cmbPickUpPoint.ValueMember = "Code";
				
				
				dtDropPoints = new DataTable();
				
				dtDropPoints.Columns.Add("Name", typeof(string));
				DataColumn column11 = dtDropPoints.Columns.Add("Code", typeof(int));
				DataColumn column21 = dtDropPoints.Columns.Add("Address", typeof(string));
				DataColumn column31 = dtDropPoints.Columns.Add("Arr_Time", typeof(string));
				dtDropPoints.Columns.Add("Land_Mark", typeof(string));
				
				DataRow row2 = dtDropPoints.NewRow();
				row2["Name"] = "<Select Point>";
				row2["Code"] = 0;
				row2["Arr_Time"] = "";
				row2["Address"] = "";
				
				
				dtDropPoints.Rows.Add(row2);
				CmbDropPoint.DataSource = dtDropPoints;
				CmbDropPoint.DisplayMember = "Name";
				CmbDropPoint.ValueMember = "Code";
				
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog("Booking_CreateCombody : " + ex.ToString());
			}
		}
		
		
		/// <summary>
		/// Fills the "Display" column of each row of dtFilterBookSch in place, so that column must
		/// already exist. dtTimeFare is replaced on every row that returns a fare table, so after
		/// the loop it holds the fare table of the last such row.
		/// </summary>
		private void FormatPoint(DataTable dtFilterBookSch)
		{
			string PickupPoint = "";
			string DropPoint = "";
			string strTime = "";
			string BusTypeName = "";
			// The journey date is sent as day, abbreviated month name and four-digit year,
			// separated by slashes.
			string JourneyDate = DtpDateTime.Value.ToString("dd/MMM/yyyy");
			int i = 0;
			
			for (i = 0; i <= dtFilterBookSch.Rows.Count - 1; i += 1)
			{
				int Origin = 0;
				int Destionation = 0;
				int RouteId = 0;
				int RouteTimeId = 0;
				
				int isSameday = 0;
				string RouteCode = "";
				
				Origin = AppShared.ConvertToInt32(dtFilterBookSch.Rows[i]["FromID"]);
				Destionation = AppShared.ConvertToInt32(dtFilterBookSch.Rows[i]["ToID"]);
				RouteId = AppShared.ConvertToInt32(dtFilterBookSch.Rows[i]["RM_RouteID"]);
				RouteTimeId = AppShared.ConvertToInt32(dtFilterBookSch.Rows[i]["RT_ROuteTimeId"]);
				isSameday = AppShared.ConvertToInt32(dtFilterBookSch.Rows[i]["PSI_IsSameDay"]);
				BusTypeName = AppShared.SafeString(dtFilterBookSch.Rows[i]["VTD_Name"]);
				int AvailableSeats = GetAvailableSeats(dtFilterBookSch.Rows[i]);
				
				
				string ServiceType = "";
				// Service types 1, 2 and 3 add "(NM)", "(AC)" or "(AS)", and any other value adds
				// nothing.
				if (AppShared.ConvertToInt32(dtFilterBookSch.Rows[i]["TM_BusServiceType"]) > 0)
				{
					if (AppShared.ConvertToInt32(dtFilterBookSch.Rows[i]["TM_BusServiceType"]) == 1)
					{
						ServiceType += "(NM)";
					}
					else if (AppShared.ConvertToInt32(dtFilterBookSch.Rows[i]["TM_BusServiceType"]) == 2)
					{
						ServiceType += "(AC)";
					}
					else if (AppShared.ConvertToInt32(dtFilterBookSch.Rows[i]["TM_BusServiceType"]) == 3)
					{
						ServiceType += "(AS)";
					}
				}
				
				RouteCode = AppShared.SafeString(dtFilterBookSch.Rows[i]["RM_AlternateCode"]);
				strTime = AppShared.SafeString(dtFilterBookSch.Rows[i]["Route_Time"]);
				
				Class.Properties.dbParameters dp = new Class.Properties.dbParameters();
				dp.CM_CompanyID = AppShared.Company_Id_Session;
				dp.JM_JourneyFrom = Origin;
				dp.JM_JourneyTo = Destionation;
				dp.RM_RouteID = RouteId;
				dp.RT_RouteTimeID = RouteTimeId;
				dp.JM_JourneyStartDate = JourneyDate;
				dp.PSI_IsSameDay = isSameday;
				DataSet RouteTimePoint;
				// Each schedule row makes its own database call, so the number of calls grows with
				// the row count.
				RouteTimePoint = ITSDatabase.FetchCurrentRouteTimeFare(dp);
				
				// The fare table is copied only when the result holds "View_Fare_Master".
				if (RouteTimePoint.Tables.Contains("View_Fare_Master"))
				{
					dtTimeFare = RouteTimePoint.Tables["View_Fare_Master"].Copy();
				}
				
				DataTable dtPickUpPoint;
				dtPickUpPoint = new DataTable();
				
				// If no tables come back, dtPickUpPoint stays an empty table and both point
				// strings stay empty.
				if (RouteTimePoint.Tables.Count > 0)
				{
					dtPickUpPoint = RouteTimePoint.Tables["View_Boarding_Points"].Copy();
				}
				
				PickupPoint = "";
				DropPoint = "";
				
				int iPoint = 0;
				
				if (dtPickUpPoint.Rows.Count > 0)
				{
					
					// Only the first boarding-points row is read. Each non-zero code is padded to
					// three digits with its slot number in front, and codes are joined by " / ".
					// For example, PickUp_Code1=5, PickUp_Code2=0 and PickUp_Code3=12 give "1-005
					// / 3-012".
					if (AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["PickUp_Code1"]) != 0)
					{
						iPoint = AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["PickUp_Code1"]);
						PickupPoint = "1-" + iPoint.ToString("000");
					}
					
					if (AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["PickUp_Code2"]) != 0)
					{
						iPoint = AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["PickUp_Code2"]);
						PickupPoint = PickupPoint + (PickupPoint != "" ? " / " : "") + "2-" + iPoint.ToString("000");
					}
					
					if (AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["PickUp_Code3"]) != 0)
					{
						iPoint = AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["PickUp_Code3"]);
						PickupPoint = PickupPoint + (PickupPoint != "" ? " / " : "") + "3-" + iPoint.ToString("000");
					}
					
					if (AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["Drop_Code1"]) != 0)
					{
						iPoint = AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["Drop_Code1"]);
						DropPoint = "1-" + iPoint.ToString("000");
					}
					
					if (AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["Drop_Code2"]) != 0)
					{
						iPoint = AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["Drop_Code2"]);
						DropPoint = DropPoint + (DropPoint != "" ? " / " : "") + "2-" + iPoint.ToString("000");
					}
					
					if (AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["Drop_Code3"]) != 0)
					{
						iPoint = AppShared.ConvertToInt32(dtPickUpPoint.Rows[0]["Drop_Code3"]);
						DropPoint = DropPoint + (DropPoint != "" ? " / " : "") + "3-" + iPoint.ToString("000");
					}
					
				}
				
				
				string oStr;
				// The seat count follows the bracketed time with no space, as in "(10:30)25
				// Sleeper(AC)".
				oStr = "(" + strTime + ")" + AvailableSeats;
				oStr += " " + BusTypeName + ServiceType;
				
				
				if (SyteVel.ShowRouteCode)
				{
					// The route code is appended only when AppShared.ConvertToInt32 turns it into
					// a non-zero value.
					if (AppShared.ConvertToInt32(RouteCode) != 0)
					{
						oStr += "," + RouteCode + "";
					}
				}
				
				if (PickupPoint != "" && DropPoint == "")
				{
					oStr += "," + PickupPoint + "";
				}
				
				if (DropPoint != "" && PickupPoint == "")
				{
					oStr += "," + DropPoint + "";
				}
				
				if (DropPoint != "" && PickupPoint != "")
				{
					// When both strings exist they are joined with nothing in between. For
					// example, pickup "1-005" and drop "2-007" give ",1-0052-007".
					oStr += "," + PickupPoint + "" + DropPoint + "";
				}
				
				if (DropPoint == "" && PickupPoint == "")
				{
					// "@" marks a row for which neither pickup nor drop codes were found.
					oStr += "@";
				}
				
				dtFilterBookSch.Rows[i]["Display"] = oStr;
				
			}
		}
		
	}
	
}
