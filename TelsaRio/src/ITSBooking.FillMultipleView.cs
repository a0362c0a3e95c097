/*
 * Builds the trip table for the multi-view journey grid for one company, journey date and city
 * pair, then binds it to dgJourneyData and styles the grid. Fetched trip rows are copied into a
 * working table, and trips whose ScheduleId appears among the "AmenityId" values of gtJourneyData
 * are filtered out. Each remaining trip is joined by route and schedule with a fare table and an
 * availability table, both fetched once per call, and becomes one row of a newly built output
 * table. A second pass adjusts counts and names, and the result is copied into Multiple_dt_Orginal
 * and bound before column headers, widths and visibility are set by name. Any exception is logged,
 * and whatever Multiple_dt holds at that moment is returned.
 */
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
using TelsaRio.Class;
using TelsaRio.DataBase;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.Web;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// gtJourneyData is read by column name ("AmenityId", "RouteColour", "RouteSlNo",
        /// "IsBookingClosed", "SRT_SeatType", "SRT_SeatLayout"), so it must carry those columns.
        /// The returned table is the same one bound to dgJourneyData.
        /// </summary>
        private DataTable FillMultipleView(int CityFrom, int CityTo, String JourneyDate, DataTable gtJourneyData)
        {
            // Starts as an empty table so the catch below still has a table to return if the first
            // fetch throws.
            DataTable Multiple_dt = new DataTable();
            try
            {
                Multiple_dt = ITSDatabase.FetchMultiViewChartData(
                    AppShared.Company_Id_Session, JourneyDate, CityFrom, CityTo
                    );
                #region Multiple_dt
                // Pumps pending window messages so the form keeps repainting between the database
                // fetch and the table work that follows.
                Application.DoEvents();
                // Added before the copy so Original_Trip already has a RouteColour slot for the
                // matching loop to write into; rows hold DBNull there until written.
                var Trip_RouteColour_column = Multiple_dt.Columns.Add("RouteColour", typeof(int));
                DataTable Original_Trip = Multiple_dt.Copy();
                Original_Trip.Columns.Add("RouteSlNo", typeof(Int32));
                // From here Multiple_dt is a new, empty output table, and the fetched rows live on
                // only in Original_Trip. The columns added below fix the grid's column order.
                Multiple_dt = new DataTable();
                var SlNo_column = Multiple_dt.Columns.Add("SlNo", typeof(Int32));
                Multiple_dt.Columns.Add("BindWith", typeof(string));
                var TripCode_column = Multiple_dt.Columns.Add("TripCode", typeof(string));
                var BookingCount_column = Multiple_dt.Columns.Add("BookingCount", typeof(Int32));
                var BusBookingsCount_column = Multiple_dt.Columns.Add("BusBookingsCount", typeof(Int32));
                var TotalSeatCount_column = Multiple_dt.Columns.Add("TotalSeatCount", typeof(Int32));
                var FareDescription_column = Multiple_dt.Columns.Add("FareDescription", typeof(String));
                var AmenityName_column = Multiple_dt.Columns.Add("AmenityName", typeof(String));
                Multiple_dt.Columns.Add("PartialTicketing", typeof(Int32));
                var RouteId_column = Multiple_dt.Columns.Add("RouteId", typeof(Int32));
                Multiple_dt.Columns.Add("ScheduleId", typeof(Int32));
                var Internet_column = Multiple_dt.Columns.Add("Internet", typeof(string));
                var Rating_column = Multiple_dt.Columns.Add("Rating", typeof(string));
                Multiple_dt.Columns.Add("RatingImage", typeof(string));
                var BusaminityImage_column = Multiple_dt.Columns.Add("BusaminityImage", typeof(Int32));
                Multiple_dt.Columns.Add("RemainingSeats", typeof(Int32));
                var RouteColour_column = Multiple_dt.Columns.Add("RouteColour", typeof(Int32));
                var RouteSlNo_column = Multiple_dt.Columns.Add("RouteSlNo", typeof(Int32));
                var SeatLayoutHTML_column = Multiple_dt.Columns.Add("SeatLayoutHTML", typeof(Int32));
                var TicketHolderRequired_column = Multiple_dt.Columns.Add("TicketHolderRequired", typeof(Int32));
                string AmenityIds = "";
                // Joins every "AmenityId" of gtJourneyData into one comma list. For example, rows
                // 12 and 15 give "12,15,", and the trailing comma is cut below to give "12,15".
                for (int amenityCount = 0; amenityCount <= gtJourneyData.Rows.Count - 1; amenityCount += 1)
                {
                    AmenityIds += gtJourneyData.Rows[amenityCount]["AmenityId"].ToString() + ",";
                }
                // When gtJourneyData has no rows the list stays empty, no filter is built, and
                // Original_Trip keeps every fetched trip.
                if (AmenityIds.EndsWith(",")) {
                    AmenityIds = AmenityIds.Remove(AmenityIds.Length - 1);
                    if (Original_Trip.Rows.Count > 0) { 
                        // The filter compares ScheduleId against the id list, as the matching
                        // loop below compares "AmenityId" with ScheduleId. The ids are put into
                        // the expression unquoted, so they must be numeric for the filter to
                        // parse. Setting RowFilter on a table with no rows is skipped.
                        Original_Trip.DefaultView.RowFilter = "ScheduleId not in(" + AmenityIds + ")";
                    }
                    // ToTable turns the filtered view into a new table, so the index-based loops
                    // below see only the kept rows.
                    Original_Trip = Original_Trip.DefaultView.ToTable();
                }
                // One parameter object feeds both the fare and the availability fetch, so both
                // tables cover the same company, date and city pair as the trip fetch. Each trip
                // filters them by route and schedule below.
                TelsaRio.Class.Properties.dbParameters objdbParameters = new TelsaRio.Class.Properties.dbParameters();
                objdbParameters.CM_CompanyID = AppShared.Company_Id_Session;

                objdbParameters.JM_JourneyStartDate = JourneyDate;
                objdbParameters.JM_JourneyFrom = CityFrom;
                objdbParameters.JM_JourneyTo = CityTo;
                DataTable dtFare = ITSDatabase.FetchFare(objdbParameters);
                DataTable dtAvlailability = ITSDatabase.FetchAvailabilty(objdbParameters);

                //for Update Colour and Amenities
                for (int i = 0; i <= gtJourneyData.Rows.Count - 1; i++)
                {
                    int TripId = AppShared.ConvertToInt32(gtJourneyData.Rows[i]["AmenityId"]);
                    // For each journey row, trips are scanned in order. On the first trip whose
                    // ScheduleId equals that row's AmenityId, the colour, serial and seat tag are
                    // copied and the scan stops. Each trip passed before the match has its
                    // negative counts raised to zero.
                    for (int j = 0; j <= Original_Trip.Rows.Count - 1; j++)
                    {
                        if (TripId == AppShared.ConvertToInt32(Original_Trip.Rows[j]["ScheduleId"]))
                        {
                            Original_Trip.Rows[j]["RouteColour"] = gtJourneyData.Rows[i]["RouteColour"];
                            Original_Trip.Rows[j]["RouteSlNo"] = gtJourneyData.Rows[i]["RouteSlNo"];
                            String IsBook = AppShared.SafeString(gtJourneyData.Rows[i]["IsBookingClosed"]);
                            String AmenityName = AppShared.SafeString(Original_Trip.Rows[j]["AmenityName"]);
                            int seatType = AppShared.ConvertToInt32(gtJourneyData.Rows[i]["SRT_SeatType"]);
                            int seat = AppShared.ConvertToInt32(gtJourneyData.Rows[i]["SRT_SeatLayout"]);
                            
                            // SRT_SeatLayout values 1, 2 and 3 append " [LL]", " [LU]" and " [UU]"
                            // to AmenityName. Zero, negatives and any other positive value leave
                            // it unchanged. For example, "X" with layout 2 becomes "X [LU]".
                            if (AppShared.ConvertToInt32(seat) > 0)
                            {
                                if (AppShared.ConvertToInt32(seat) == 1)
                                {
                                    AmenityName += " [LL]";
                                }
                                else if (AppShared.ConvertToInt32(seat) == 2)
                                {
                                    AmenityName += " [LU]";
                                }
                                else if (AppShared.ConvertToInt32(seat) == 3)
                                {
                                    AmenityName += " [UU]";
                                }
                            }
                            Original_Trip.Rows[j]["AmenityName"] = AmenityName;
                            // The break means that if ScheduleId appears twice in Original_Trip,
                            // only the first copy is updated for that journey row.
                            break;
                        }
                        else
                        {
                            // Negative BusBookingsCount and TotalSeatCount become 0. Repeating the
                            // step on a later journey row changes nothing more, so passing the
                            // same trip several times is harmless.
                            int BusBookingsCount = AppShared.ConvertToInt32(Original_Trip.Rows[j]["BusBookingsCount"]);
                            Original_Trip.Rows[j]["BusBookingsCount"] = AppShared.ConvertToInt32((BusBookingsCount < 0 ? 0 : BusBookingsCount));

                            int TotalSeatCount = AppShared.ConvertToInt32(Original_Trip.Rows[j]["TotalSeatCount"]);
                            Original_Trip.Rows[j]["TotalSeatCount"] = AppShared.ConvertToInt32((TotalSeatCount < 0 ? 0 : TotalSeatCount));
                        }
                    }
                }
                // Builds one output row per kept trip, in Original_Trip order.
                for (int i = 0; i <= Original_Trip.Rows.Count - 1; i++)
                {
                    // Each trip filters its own copy of the fare table, so one trip's RowFilter
                    // never narrows the rows seen by the next trip.
                    DataTable dtFareCopy = dtFare.Copy();
                    int RouteId = AppShared.ConvertToInt32(Original_Trip.Rows[i]["RouteId"]);
                    int ScheduleId = AppShared.ConvertToInt32(Original_Trip.Rows[i]["ScheduleId"]);
                    if (dtFareCopy.Rows.Count > 0)
                    {
                        dtFareCopy.DefaultView.RowFilter = "CRM_RouteSlNo=" + RouteId + " and CSM_ScheduleSlNo=" + ScheduleId + "";
                    }
                    // When the fare table is empty no filter is set, ToTable yields an empty
                    // table, and all six fare slots stay zero.
                    dtFareCopy = dtFareCopy.DefaultView.ToTable();

                    string ColumnValue = "";
                    string ColumnValueReturn = "";
                    string ColumnValueToSearch = "";
                    // Six slots hold, in order, CF_FullChartFare, CF_InternetFare, CF_TatkalFare,
                    // Route_ExtractDate, Route_EventDate and CF_ReturnFare from the first matching
                    // fare row. A slot stays 0 when its value converts to 0.
                    double[] FareArray = new double[6];
                    if (dtFareCopy.Rows.Count > 0)
                    {
                        // Only row 0 of the filtered fares is read, so further rows for the same
                        // route and schedule are ignored.
                        if (AppShared.ConvertToInt32(dtFareCopy.Rows[0]["CF_FullChartFare"]) != 0)
                        {
                            String Fare = "FC₹";
                            ColumnValue = Fare + AppShared.ConvertToInt32(dtFareCopy.Rows[0]["CF_FullChartFare"]).ToString("##0");
                            FareArray[0] = AppShared.ConvertToDouble(dtFareCopy.Rows[0]["CF_FullChartFare"]);
                        }
                        if (AppShared.ConvertToInt32(dtFareCopy.Rows[0]["CF_InternetFare"]) != 0)
                        {
                            String Fare = (ColumnValue != "") ? "," : "FC₹";
                            ColumnValue += Fare + AppShared.ConvertToInt32(dtFareCopy.Rows[0]["CF_InternetFare"]).ToString("##0");
                            FareArray[1] = AppShared.ConvertToDouble(dtFareCopy.Rows[0]["CF_InternetFare"]);
                        }
                        if (AppShared.ConvertToInt32(dtFareCopy.Rows[0]["CF_TatkalFare"]) != 0)
                        {
                            String Fare = (ColumnValue != "") ? "," : "FC₹";
                            ColumnValue += Fare + AppShared.ConvertToInt32(dtFareCopy.Rows[0]["CF_TatkalFare"]).ToString("##0");
                            FareArray[2] = AppShared.ConvertToDouble(dtFareCopy.Rows[0]["CF_TatkalFare"]);
                        }
                        if (AppShared.ConvertToInt32(dtFareCopy.Rows[0]["Route_ExtractDate"]) != 0)
                        {
                            ColumnValueReturn = "FC₹" + AppShared.ConvertToInt32(dtFareCopy.Rows[0]["Route_ExtractDate"]).ToString("##0");
                            FareArray[3] = AppShared.ConvertToDouble(dtFareCopy.Rows[0]["Route_ExtractDate"]);
                        }
                        if (AppShared.ConvertToInt32(dtFareCopy.Rows[0]["Route_EventDate"]) != 0)
                        {
                            String Fare = (ColumnValueReturn != "") ? "," : "FC₹";
                            ColumnValueReturn += Fare + AppShared.ConvertToInt32(dtFareCopy.Rows[0]["Route_EventDate"]).ToString("##0");
                            FareArray[4] = AppShared.ConvertToDouble(dtFareCopy.Rows[0]["Route_EventDate"]);
                        }
                        if (AppShared.ConvertToInt32(dtFareCopy.Rows[0]["CF_ReturnFare"]) != 0)
                        {
                            String Fare = (ColumnValueReturn != "") ? "," : "FC₹";
                            ColumnValueReturn += Fare + AppShared.ConvertToInt32(dtFareCopy.Rows[0]["CF_ReturnFare"]).ToString("##0");
                            FareArray[5] = AppShared.ConvertToDouble(dtFareCopy.Rows[0]["CF_ReturnFare"]);
                        }
                    }
                    ColumnValueToSearch = "FC₹";
                    // Sorting moves the zero slots to the front, and Distinct keeps one copy of
                    // each value, so a fare repeated across categories is shown once.
                    Array.Sort(FareArray);
                    FareArray = FareArray.Distinct().ToArray();
                    foreach (double Farenum in FareArray)
                    {
                        // Only non-zero fares are appended, each followed by a comma. For example,
                        // slots 500, 450, 0, 0, 0, 600 sort to 0,0,0,450,500,600, dedupe to
                        // 0,450,500,600, and give "FC₹450,500,600," before the last comma is cut.
                        // With no fares the text stays "FC₹".
                        if (Farenum != 0) ColumnValueToSearch += Farenum.ToString() + ",";
                    }
                    ColumnValueToSearch = ColumnValueToSearch.Trim();
                    if (ColumnValueToSearch.EndsWith(",")) ColumnValueToSearch = ColumnValueToSearch.Remove(ColumnValueToSearch.Length - 1);

                    // Availabilty
                    DataTable Avl_dt = dtAvlailability.Copy();
                    // Filters a copy of the availability table to this trip's route and schedule.
                    // The filter and ToTable run only when the copy has rows.
                    if (Avl_dt.Rows.Count > 0)
                    {
                        Avl_dt.DefaultView.RowFilter = "CRM_RouteSlNo=" + RouteId + " and CSM_ScheduleSlNo=" + ScheduleId + "";
                        Avl_dt = Avl_dt.DefaultView.ToTable();
                    }
                    // RemainingSeats stays 0 when no availability row matches. A 0 then prefixes
                    // "-FULL-" to AmenityName, the same as a matching row whose Remaining_Items is
                    // 0.
                    int RemainingSeats = 0;
                    if (Avl_dt.Rows.Count > 0)
                    {
                        RemainingSeats = AppShared.ConvertToInt32(Avl_dt.Rows[0]["Remaining_Items"]);
                    }

                    DataRow dr = Multiple_dt.NewRow();
                    // SlNo is the position among kept trips plus one, so trips filtered out
                    // earlier leave no gaps. For example, three kept trips are numbered 1, 2, 3.
                    dr["SlNo"] = i + 1;
                    dr["BindWith"] = AppShared.SafeString(Original_Trip.Rows[i]["BindWith"]);
                    // Internet starts as a copy of TripCode and is rewritten together with
                    // TripCode in the spacing step below, so the two columns stay equal.
                    dr["Internet"] = AppShared.SafeString(Original_Trip.Rows[i]["TripCode"]);
                    dr["TripCode"] = AppShared.SafeString(Original_Trip.Rows[i]["TripCode"]);
                    dr["AmenityName"] = (RemainingSeats == 0 ? "-FULL-" : "") + AppShared.SafeString(Original_Trip.Rows[i]["AmenityName"]);
                    dr["BookingCount"] = AppShared.ConvertToInt32(Original_Trip.Rows[i]["BookingCount"]);
                    dr["BusBookingsCount"] = AppShared.ConvertToInt32(Original_Trip.Rows[i]["BusBookingsCount"]);
                    dr["TotalSeatCount"] = AppShared.ConvertToInt32(Original_Trip.Rows[i]["TotalSeatCount"]);
                    dr["PartialTicketing"] = AppShared.ConvertToInt32(Original_Trip.Rows[i]["PartialTicketing"]);
                    dr["RouteId"] = AppShared.ConvertToInt32(Original_Trip.Rows[i]["RouteId"]);
                    dr["ScheduleId"] = AppShared.ConvertToInt32(Original_Trip.Rows[i]["ScheduleId"]);
                    dr["RouteColour"] = AppShared.ConvertToInt32(Original_Trip.Rows[i]["RouteColour"]);
                    dr["BusaminityImage"] = AppShared.ConvertToInt32(Original_Trip.Rows[i]["BusaminityImage"]);
                    // FareDescription gets the sorted, distinct fare list built above, for example
                    // "FC₹450,500,600".
                    dr["FareDescription"] = ColumnValueToSearch;
                    dr["RemainingSeats"] = RemainingSeats;
                    Multiple_dt.Rows.Add(dr);
                }
                // This second pass over the finished rows clamps BookingCount, marks 50-character
                // name parts, and replaces seat counts from the availability table.
                for (int i = 0; i <= Multiple_dt.Rows.Count - 1; i++)
                {
                    // A negative BookingCount becomes 0; zero and positive values are kept as they
                    // are.
                    Multiple_dt.Rows[i]["BookingCount"] = AppShared.ConvertToInt32(Multiple_dt.Rows[i]["BookingCount"]) < 0 ? 0 :
                            AppShared.ConvertToInt32(Multiple_dt.Rows[i]["BookingCount"]);

                    //BusCompany Name
                    string[] arry1 = AppShared.SafeString(Multiple_dt.Rows[i]["BindWith"]).Split('-');
                    String BusCompanyWithSpacing = AppShared.SafeString(Multiple_dt.Rows[i]["BindWith"]);
                    // When the part of BindWith after the first '-' is exactly 50 characters long,
                    // an en dash is put in front of the whole value. For example, "A-" followed by
                    // 50 characters gains a leading "–", while 49 or 51 characters leave it
                    // unchanged.
                    if (arry1 != null && arry1.Length >= 2 && arry1[1].Length == 50)
                    {
                        BusCompanyWithSpacing = "–" + AppShared.SafeString(Multiple_dt.Rows[i]["BindWith"]);
                    }
                    Multiple_dt.Rows[i]["BindWith"] = BusCompanyWithSpacing;
                    //Route name
                    String TripCodeWithSpacing = AppShared.SafeString(Multiple_dt.Rows[i]["TripCode"]);
                    string[] arry = TripCodeWithSpacing.Split('-');
                    // Applies the same rule to TripCode, testing the third '-' part. The result is
                    // written to both TripCode and Internet.
                    if (arry != null && arry.Length >= 3)
                    {
                        if (arry[2].Length == 50)
                        {
                            TripCodeWithSpacing = "–" + AppShared.SafeString(Multiple_dt.Rows[i]["TripCode"]);
                        }
                    }
                    Multiple_dt.Rows[i]["TripCode"] = TripCodeWithSpacing;
                    Multiple_dt.Rows[i]["Internet"] = TripCodeWithSpacing;

                    // BusBookingsCount
                    DataTable BusBookingsCount_dt = dtAvlailability.Copy();
                    // The row's own RouteId and ScheduleId pick its availability row. When one
                    // matches, Total_Transaction and TotalSeatCount replace the counts copied from
                    // Original_Trip; otherwise those counts stay as they were.
                    int RouteId = AppShared.ConvertToInt32(Multiple_dt.Rows[i]["RouteId"]);
                    int ScheduleId = AppShared.ConvertToInt32(Multiple_dt.Rows[i]["ScheduleId"]);
                    if (BusBookingsCount_dt.Rows.Count > 0)
                    {
                        BusBookingsCount_dt.DefaultView.RowFilter = "CRM_RouteSlNo=" + RouteId + " and CSM_ScheduleSlNo=" + ScheduleId + "";
                        BusBookingsCount_dt = BusBookingsCount_dt.DefaultView.ToTable();
                        if (BusBookingsCount_dt.Rows.Count > 0)
                        {
                            // These values come straight from the availability row, so the earlier
                            // clamp to zero does not apply to them.
                            Multiple_dt.Rows[i]["BusBookingsCount"] = BusBookingsCount_dt.DefaultView.ToTable().Rows[0]["Total_Transaction"];
                            Multiple_dt.Rows[i]["TotalSeatCount"] = BusBookingsCount_dt.DefaultView.ToTable().Rows[0]["TotalSeatCount"];
                        }
                    }
                }
                // Grid and toolbar styling is set before the table is bound. The per-column
                // settings further down must wait until after binding, because they look columns
                // up by name.
                lblJourneyCaption.BackColor = ScrollPanel.BackColor;
                lblJourneyCaption.ForeColor = Color.Yellow;
                btnJourneyToolbar.Height = 26;
                btnJourneyToolbar.Width = 120;
                dgJourneyData.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                dgJourneyData.BorderStyle = BorderStyle.None;
                dgJourneyData.RowHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12.75f, FontStyle.Bold);
                dgJourneyData.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12.75f, FontStyle.Bold);
                dgJourneyData.BackgroundColor = Color.WhiteSmoke;
                dgJourneyData.RowsDefaultCellStyle.ForeColor = Color.Black;
                dgJourneyData.DefaultCellStyle.BackColor = Color.WhiteSmoke;
                dgJourneyData.ColumnHeadersDefaultCellStyle.BackColor = ScrollPanel.BackColor;
                dgJourneyData.ColumnHeadersDefaultCellStyle.ForeColor = Color.GreenYellow;
                dgJourneyData.DefaultCellStyle.SelectionBackColor = p_JourneyToolbar.BackColor;
                dgJourneyData.DefaultCellStyle.SelectionForeColor = Color.Red;
                dgJourneyData.RowHeadersVisible = false;
                dgJourneyData.RowTemplate.Height = 50;
                // HideColumn's result becomes the bound table. Multiple_dt_Orginal is a separate
                // copy of it, so edits made through the grid change Multiple_dt and not the copy.
                Multiple_dt = HideColumn(Multiple_dt, "Multiple_dt");
                Multiple_dt_Orginal = Multiple_dt.Copy();
                dgJourneyData.DataSource = Multiple_dt;
                dgJourneyData.Refresh();

                lblJourneyData.ForeColor = Color.Red;
                lblJourneyFrom.ForeColor = Color.Red;
                lblJourneyTo.ForeColor = Color.Red;
                lblJourneyDate.ForeColor = Color.Red;

                // Header texts are set by column name. BusBookingsCount is shown as "Seat" and
                // TotalSeatCount as "Amenity".
                dgJourneyData.Columns["SlNo"].HeaderText = "SNo";
                dgJourneyData.Columns["BindWith"].HeaderText = "Bus Company";
                dgJourneyData.Columns["TripCode"].HeaderText = "Route Detail";
                dgJourneyData.Columns["AmenityName"].HeaderText = "Departure";
                dgJourneyData.Columns["BookingCount"].HeaderText = "TransCount";
                dgJourneyData.Columns["BusBookingsCount"].HeaderText = "Seat";
                dgJourneyData.Columns["TotalSeatCount"].HeaderText = "Amenity";
                dgJourneyData.Columns["FareDescription"].HeaderText = "Fc₹ / Rf₹";

                dgJourneyData.Columns["SlNo"].Width = 70;
                dgJourneyData.Columns["BindWith"].Width = 320;
                dgJourneyData.Columns["TripCode"].Width = 270;
                dgJourneyData.Columns["AmenityName"].Width = 152;
                dgJourneyData.Columns["BookingCount"].Width = 100;
                dgJourneyData.Columns["BusBookingsCount"].Width = 70;
                dgJourneyData.Columns["TotalSeatCount"].Width = 300;
                dgJourneyData.Columns["FareDescription"].Width = 150;

                // Columns that only carry row data are hidden rather than removed, so their values
                // stay reachable on each bound row.
                dgJourneyData.Columns["PartialTicketing"].Visible = false;
                dgJourneyData.Columns["RouteId"].Visible = false;
                dgJourneyData.Columns["ScheduleId"].Visible = false;
                dgJourneyData.Columns["Internet"].Visible = false;
                dgJourneyData.Columns["Rating"].Visible = false;
                dgJourneyData.Columns["RatingImage"].Visible = false;
                dgJourneyData.Columns["BusaminityImage"].Visible = false;
                dgJourneyData.Columns["RemainingSeats"].Visible = false;
                dgJourneyData.Columns["RouteColour"].Visible = false;
                dgJourneyData.Columns["RouteSlNo"].Visible = false;
                dgJourneyData.Columns["SeatLayoutHTML"].Visible = false;
                dgJourneyData.Columns["TicketHolderRequired"].Visible = false;

                dgJourneyData.Columns["TripCode"].DefaultCellStyle.ForeColor = Color.Red;
                dgJourneyData.Columns["TripCode"].DefaultCellStyle.Font = new Font("Verdana", 10.25f, FontStyle.Bold);
                dgJourneyData.Columns["FareDescription"].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12.75f, FontStyle.Bold);

                // Only the numeric columns are centred. TotalSeatCount also gets a maroon
                // background with white text, and SlNo takes the header background colour.
                dgJourneyData.Columns["SlNo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgJourneyData.Columns["BookingCount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgJourneyData.Columns["BusBookingsCount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgJourneyData.Columns["TotalSeatCount"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                dgJourneyData.Columns["TotalSeatCount"].DefaultCellStyle.BackColor = Color.Maroon;
                dgJourneyData.Columns["TotalSeatCount"].DefaultCellStyle.ForeColor = Color.White;
                dgJourneyData.Columns["SlNo"].DefaultCellStyle.BackColor = dgJourneyData.ColumnHeadersDefaultCellStyle.BackColor;

                // srvDT is refreshed from AppShared.GetServerDateTime just before
                // Transform_To_Calendar, which receives the grid by reference.
                srvDT = AppShared.GetServerDateTime;
                Application.DoEvents();
                Transform_To_Calendar(ref dgJourneyData);

                // The four alternate-city lines get fixed colours from hex codes through
                // ITSGeneral.Hexa_ColorCode.
                lblAltCity_Line1.BackColor = ITSGeneral.Hexa_ColorCode("#077cc3");
                lblAltCity_Line2.BackColor = ITSGeneral.Hexa_ColorCode("#3eb7e7");
                lblAltCity_Line3.BackColor = ITSGeneral.Hexa_ColorCode("#34b753");
                lblAltCity_Line4.BackColor = ITSGeneral.Hexa_ColorCode("#e1600a");

                dgJourneyData.Focus();
                lblListSrcFrmCities.Location = new Point(0, 0);
                // Sorting is turned off on every column, so the rows keep the order in which they
                // were built, following SlNo.
                foreach (DataGridViewColumn column in dgJourneyData.Columns) //iterate through all columns in my datagridviw object
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable; //set sort mode to the respective column in my datagridview object
                }
                // lblListSrcFrmCities is shown only when the output table has at least one row.
                lblListSrcFrmCities.Visible = Multiple_dt.Rows.Count > 0 ? true : false;
                if (Multiple_dt.Rows.Count == 0) lblListSrcFrmCities.Text = "Currently no trips found !!!";
                Application.DoEvents();
                #endregion Multiple_dt
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is logged with the full exception text. The
                // method then returns whatever Multiple_dt holds: the fetched table, the empty new
                // schema, or a partly filled output table.
                AppShared.SetErrorLog("ScheduleManagement\\BookingRegistration-FillJourneyTable1: " + ex.ToString());
            }
            return Multiple_dt;
        }
    }
}
