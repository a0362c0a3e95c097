/*
 * Rebuilds the route-and-time table behind the seat display on a background worker, in one of two
 * modes chosen by the worker argument: seat availability or stop booking. FetchSeatWorker_DoWork
 * hands its argument to FetchSeatForDisplay, which loads either an availability table for the
 * journey date and cities or the company's stop-booking set. It then walks a copy of
 * dtRouteTimeCount row by row, setting Rou_IsBackTrack, building Rou_SeatsAvailable_Desc and
 * dropping rows hit by sub-route stop bookings. routeAvailabilityReady goes false at the start and
 * true only after the sorted result is written to dtRouteTimeCount and dtRouteTimeCountSaved.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio;

public partial class ITSBooking : Form
{
	/// <summary>
	/// The argument must be an AppShared.Availability_OR_StopBooking value; any other value makes
	/// the cast throw, the exception is logged, and routeAvailabilityReady stays false.
	/// </summary>
	private void FetchSeatForDisplay(object fetchArgument)
	{
		try
		{
			// The three counters restart at zero and are summed over every route and time that has
			// an availability row.
			scannedTicketCount = 0;
			pendingTicketCount = 0;
			totalTicketCount = 0;
			routeAvailabilityReady = false;
			DataTable availabilityTable = new DataTable();
			DataTable stopBookingTable = new DataTable();
			AppShared.Availability_OR_StopBooking fetchType = (AppShared.Availability_OR_StopBooking)fetchArgument;
			if (fetchType == AppShared.Availability_OR_StopBooking.StopBooking)
			{
				// Stop-booking mode keeps the company's full stop-booking set in the shared
				// ITSDatabase field, and each loop pass works on a copy of it.
				ITSDatabase.ds_AllStopBooking = ITSDatabase.GenerateStopAllBooking(AppShared.Company_Id_Session);
			}
			else if (fetchType == AppShared.Availability_OR_StopBooking.Availability)
			{
				dbParameters parameters = new dbParameters();
				parameters.CM_CompanyID = AppShared.Company_Id_Session;
				// The journey date is sent as dd-MM-yyyy text together with the from and to city
				// ids of c2b74b71f18f61206f2ef0788f969e3d7.
				parameters.JM_JourneyStartDate = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate.ToString("dd-MM-yyyy");
				parameters.JM_JourneyFrom = c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID;
				parameters.JM_JourneyTo = c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID;
				availabilityTable = ITSDatabase.FetchAvailabilty(parameters);
			}
			// Work happens on a copy, so dtRouteTimeCount is replaced only once every row has been
			// processed.
			DataTable routeTable = dtRouteTimeCount.Copy();
			DataTable filterTable = new DataTable();
			int rowIndex = 0;
			// Rows.Count is read again on each pass because routeTable is replaced by the output
			// of RemoveStoppedBusRoutes at the end of every pass.
			while (rowIndex < routeTable.Rows.Count)
			{
				string seatDesc = "";
				string busNo = "";
				int routeId = AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["Rou_Id"]);
				string routeName = AppShared.SafeString(routeTable.Rows[rowIndex]["Rou_Name"]);
				string branchCode = AppShared.SafeString(routeTable.Rows[rowIndex]["BranchCode"]);
				string busRouteCode = AppShared.SafeString(routeTable.Rows[rowIndex]["BusRouteCode"]);
				int timeId = AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["Time_Id"]);
				int routeTime = GetRouteDepartureTime(routeTable.Rows[rowIndex]);
				int apmOffset = AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["APM_Offset"]);
				int noOfDays = AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["Rou_NoOfDays"]);
				int busNumber = AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["BusNo"]);
				DateTime journeyDate = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate;
				// Every row starts at 1; only a stop booking that matches its route, time and date
				// sets it to 0.
				routeTable.Rows[rowIndex]["Rou_IsBackTrack"] = 1;
				if (fetchType == AppShared.Availability_OR_StopBooking.Availability)
				{
					filterTable = availabilityTable.Copy();
					if (filterTable.Rows.Count > 0)
					{
						// DefaultView.ToTable keeps only the rows that pass RowFilter; an empty
						// availability table skips filtering altogether.
						filterTable.DefaultView.RowFilter = "Rou_Id=" + routeId + " and Time_Id=" + timeId + " and DirectionFlag=1";
						filterTable = filterTable.DefaultView.ToTable();
						if (filterTable.Rows.Count > 0)
						{
							routeTable.Rows[rowIndex]["Rou_IsBackTrack"] = 1;
						}
					}
				}
				else
				{
					DataSet stopBookingSet = ITSDatabase.ds_AllStopBooking.Copy();
					if (stopBookingSet.Tables.Count > 0)
					{
						stopBookingTable = stopBookingSet.Tables[0];
					}
					filterTable = stopBookingTable.Copy();
					if (filterTable.Rows.Count > 0)
					{
						filterTable.DefaultView.RowFilter = "Rou_Id=" + routeId + " and Time_Id=" + timeId;
						filterTable = filterTable.DefaultView.ToTable();
						if (filterTable.Rows.Count > 0)
						{
							// APM_Offset picks the calendar date a stop booking must carry: 1 or 2
							// means the journey date, 0 the day after, and 3 or 4 days before it.
							if (apmOffset == 1 || apmOffset == 2)
							{
								string sameDate = journeyDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
								string sameDateFilter = "";
								// A DataView filter reads a #...# date literal in the invariant
								// culture, month first, so the date is written as MM/dd/yyyy.
								sameDateFilter = "Date = #" + sameDate + "#";
								filterTable.DefaultView.RowFilter = sameDateFilter;
								filterTable = filterTable.DefaultView.ToTable();
								if (filterTable.Rows.Count > 0)
								{
									routeTable.Rows[rowIndex]["Rou_IsBackTrack"] = 0;
								}
							}
							else if (apmOffset == 0)
							{
								string nextDate = journeyDate.AddDays(1.0).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
								string nextDateFilter = "";
								nextDateFilter = "Date = #" + nextDate + "#";
								filterTable.DefaultView.RowFilter = nextDateFilter;
								filterTable = filterTable.DefaultView.ToTable();
								if (filterTable.Rows.Count > 0)
								{
									routeTable.Rows[rowIndex]["Rou_IsBackTrack"] = 0;
								}
							}
							else if (apmOffset == 3 || apmOffset == 4)
							{
								// 2 - apmOffset gives -1 day for offset 3 and -2 days for offset
								// 4, so offset 4 matches stop bookings dated two days before the
								// journey.
								string previousDate = journeyDate.AddDays(2 - apmOffset).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
								string previousDateFilter = "";
								previousDateFilter = "Date = #" + previousDate + "#";
								filterTable.DefaultView.RowFilter = previousDateFilter;
								filterTable = filterTable.DefaultView.ToTable();
								if (filterTable.Rows.Count > 0)
								{
									routeTable.Rows[rowIndex]["Rou_IsBackTrack"] = 0;
								}
							}
						}
					}
				}
				seatDesc = "'";
				seatDesc = seatDesc + routeName + "' ";
				seatDesc = seatDesc + routeTime;
				if (fetchType == AppShared.Availability_OR_StopBooking.Availability)
				{
					filterTable = availabilityTable.Copy();
					if (filterTable.Rows.Count > 0)
					{
						int rowTimeId = AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["Time_Id"]);
						int rowRouteId = AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["Rou_Id"]);
						if (filterTable.Rows.Count > 0)
						{
							// Unlike the earlier filter, this one ignores DirectionFlag, and only
							// the first matching row is read below.
							filterTable.DefaultView.RowFilter = "Time_Id=" + rowTimeId + " and Rou_Id=" + rowRouteId;
						}
						filterTable = filterTable.DefaultView.ToTable();
						if (filterTable.Rows.Count > 0)
						{
							int bookedSeats = AppShared.ConvertToInt32(filterTable.Rows[0]["tra_Booked"]);
							int totalSeats = AppShared.ConvertToInt32(filterTable.Rows[0]["APJ_TotalSeats"]);
							int availableSeats = AppShared.ConvertToInt32(filterTable.Rows[0]["AvailableSeats"]);
							busNo = AppShared.SafeString(filterTable.Rows[0]["CCM_BusNo"]);
							// Each counter gains a different column: scanned from booked, pending
							// from total seats, total from available seats.
							scannedTicketCount += bookedSeats;
							pendingTicketCount += totalSeats;
							totalTicketCount += availableSeats;
							// With bus numbers shown, the departure time is dropped and only
							// available seats appear; otherwise booked, total and available are
							// shown, each padded to two digits, so 5, 40 and 35 give (05 / 40 /
							// 35).
							if (ITSCompanySetting.OS_IsShow_SeatAvailability_WithBusNo)
							{
								seatDesc = "'";
								seatDesc = seatDesc + routeName + "'";
								seatDesc = seatDesc + " (" + availableSeats.ToString("00") + ") ";
							}
							else
							{
								seatDesc = seatDesc + " (" + bookedSeats.ToString("00") + " / " + totalSeats.ToString("00") + " / " + availableSeats.ToString("00") + ") ";
							}
						}
						else
						{
							// A dash marks a route and time with no availability row.
							seatDesc += "-";
						}
					}
				}
				else if (fetchType == AppShared.Availability_OR_StopBooking.StopBooking)
				{
					// In stop-booking mode no seat figures are shown, and the N/A text stops the
					// description from being stored below.
					seatDesc += "- (N/A)";
				}
				if (ITSCompanySetting.OS_IsShow_SeatAvailability_WithBusNo)
				{
					seatDesc = seatDesc + branchCode + " - " + busNo;
				}
				else
				{
					seatDesc += branchCode;
				}
				// The route code is appended only when the setting is on and the code converts to
				// a nonzero number.
				if (SyteVel.ShowRouteCode && AppShared.ConvertToInt32(busRouteCode) != 0)
				{
					seatDesc = seatDesc + " [" + busRouteCode + "]";
				}
				// Only day counts of 1, 2 or 3 add a suffix; larger values add nothing.
				if (AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["DaysNo"]) > 0)
				{
					if (AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["DaysNo"]) == 1)
					{
						seatDesc += " (+1)";
					}
					else if (AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["DaysNo"]) == 2)
					{
						seatDesc += " (+2)";
					}
					else if (AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["DaysNo"]) == 3)
					{
						seatDesc += " (+3)";
					}
				}
				if (AppShared.ConvertToInt32(routeTable.Rows[rowIndex]["Rou_IsSpecial"]) == 1)
				{
					seatDesc += " *";
				}
				// Stop-booking runs always contain N/A here, so they leave the row's existing
				// description unchanged.
				if (!seatDesc.Contains("N/A"))
				{
					routeTable.Rows[rowIndex]["Rou_SeatsAvailable_Desc"] = seatDesc;
				}
				DataTable updatedRouteTable = routeTable.Copy();
				DataTable subRouteStopTable = ITSDatabase.dt_SubRouteStopBooking.Copy();
				DataTable dateStopTable = new DataTable();
				if (subRouteStopTable.Rows.Count > 0)
				{
					// Non-empty stop-booking tables are narrowed by the date picker's value,
					// passed as dd-MM-yyyy text.
					dateStopTable = AppShared.FilterDataTableByDateRange(subRouteStopTable, "Date", DtpDateTime.Value.ToString("dd-MM-yyyy"));
				}
				else
				{
					dateStopTable = subRouteStopTable.Copy();
				}
				// The five passes map dayFlag to dayOffset as 0→1, 1→0, 2→0, 3→1 and 4→2, and each
				// pass filters the table returned by the one before.
				for (int dayFlag = 0; dayFlag < 5; dayFlag += 1)
				{
					int dayOffset;
					if (dayFlag == 0)
					{
						dayOffset = 1;
					}
					else if (dayFlag == 1 || dayFlag == 2)
					{
						dayOffset = 0;
					}
					else
					{
						dayOffset = dayFlag - 2;
					}
					updatedRouteTable = RemoveStoppedBusRoutes(updatedRouteTable, dateStopTable, dayFlag, dayOffset, noOfDays, busNumber);
				}
				routeTable = updatedRouteTable.Copy();
				rowIndex += 1;
			}
			// Rows are put in departure order only after every row has been processed and
			// filtered.
			routeTable = SortRoutesByDeparture(routeTable);
			dtRouteTimeCount = routeTable.Copy();
			dtRouteTimeCountSaved = dtRouteTimeCount.Copy();
			routeAvailabilityReady = true;
		}
		catch (Exception ex)
		{
			// On failure the shared tables keep their earlier contents and routeAvailabilityReady
			// stays false.
			AppShared.SetErrorLog("FetchSeatForDisplay : " + ex.ToString());
		}
	}

	/// <summary>
	/// BackgroundWorker DoWork handler; e.Argument carries the fetch mode through to
	/// FetchSeatForDisplay unchanged.
	/// </summary>
	private void FetchSeatWorker_DoWork(object sender, DoWorkEventArgs e)
	{
		try
		{
			if ((sender as BackgroundWorker).CancellationPending)
			{
				e.Cancel = true;
			}
			FetchSeatForDisplay(e.Argument);
		}
		catch (Exception ex)
		{
			AppShared.SetErrorLog("FetchSeatForDisplay method_9 : " + ex.ToString());
		}
	}
}
