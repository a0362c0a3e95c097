/*
 * Builds the trip list for the date picked in DtpDateTime. DataBinding copies the booking table,
 * keeps rows transferred on that day and runs them through AddBookedBySeatMap. It then narrows
 * them by the bus categories listed for that day and the next in ITSDatabase.ds_ExtraRoutes and
 * ds_AllStopBooking, handing some next-day rows to BindRows. Each remaining row is numbered, its
 * time is padded and an HTML-like summary string is built for it, then RetainFromDateRoutes trims
 * the table, and a placeholder row is added whenever the table ends up empty. Finally a row is
 * chosen to fill SelectedRoute, and any exception is logged while the table built so far is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Reads dsBooking, the two ITSDatabase data sets and the form fields DtpDateTime,
        /// LastFromId, LastToId, OneIdSelected and LastTransferToDDlSelected, and writes ShowColumn
        /// and SelectedRoute besides returning the table. Every stage filters a copy, so the source
        /// tables keep their rows and RowFilter settings.
        /// </summary>
        DataTable DataBinding()
        {
            // ret starts as an empty table with no columns, so the method never returns null, even
            // when it fails early.
            DataTable ret = new DataTable();
            try
            {
                DataTable RetTemp = new DataTable();

                int IntJourneyDate = 0;
                string StrFilter = "";

                // Packs the picked date into a yyyyMMdd integer: month 3 and day 5 are padded to
                // 03 and 05, so the digits read as the year followed by 0305. The filter below
                // compares this number with ATD_ATDTransferDate and ATD_CTD_CancelTransferDate.
                IntJourneyDate = AppShared.ConvertToInt32(DtpDateTime.Value.Year.ToString() + DtpDateTime.Value.Month.ToString("00") + DtpDateTime.Value.Day.ToString("00"));

                StrFilter = "ATD_ATDTransferDate = " + IntJourneyDate + " or ATD_CTD_CancelTransferDate = " + IntJourneyDate + " ";

                // The first booking table is copied and filtered only when it has rows; otherwise
                // RetTemp stays the empty, column-less table made above and is passed on as it is.
                if (dsBooking.Tables.Count > 0)
                {
                    if (dsBooking.Tables[0].Rows.Count > 0)
                    {
                        RetTemp = dsBooking.Tables[0].Copy();
                        if (RetTemp.Rows.Count > 0)
                        {
                            RetTemp.DefaultView.RowFilter = StrFilter;
                        }
                        // ToTable materialises the filtered view into a new table, so later
                        // filters start from just these rows instead of stacking on the view.
                        RetTemp = RetTemp.DefaultView.ToTable();
                    }
                }

                // The narrowing step runs only on a table that has both columns and rows.
                if (RetTemp != null)
                {
                    if (RetTemp.Columns.Count > 0)
                    {
                        if (RetTemp.Rows.Count > 0)
                        {
                            int Count1 = RetTemp.Rows.Count;
                            DataTable dtFilterCancel = RetTemp.Copy();
                            dtFilterCancel.DefaultView.RowFilter = "ATD_CTD_CancelTransferDate =" + IntJourneyDate;
                            dtFilterCancel = dtFilterCancel.DefaultView.ToTable();

                            int Count2 = dtFilterCancel.Rows.Count;



                            // Narrows the combined match to rows whose transfer date is the picked
                            // day, so rows matched only by the cancel transfer date are dropped
                            // here.
                            RetTemp.DefaultView.RowFilter = "ATD_ATDTransferDate =" + IntJourneyDate + " ";
                            RetTemp = RetTemp.DefaultView.ToTable();
                        }
                    }
                }

                // The seat-map step runs even on an empty table, and the table it returns replaces
                // RetTemp.
                RetTemp = AddBookedBySeatMap(RetTemp);

                ret = RetTemp.Copy();
                var currentDate = DtpDateTime.Value;

                DataTable dtResult = ret.Copy();
                // Works on a copy of ds_ExtraRoutes, so the RowFilter set below leaves the shared
                // data set as it was.
                DataSet dsRoutes = ITSDatabase.ds_ExtraRoutes.Copy();
                DataTable dtMst = new DataTable();
                // Table 0 is checked against the picked date and table 1 against the next day;
                // when the set has no tables, the else branch only drops deleted routes.
                if (dsRoutes.Tables.Count > 0)
                {
                    string catid = currentDate.ToString("yyyyMMdd");
                    dtMst = dsRoutes.Tables[0].Copy();
                    if (dtMst.Rows.Count > 0)
                    {
                        // isnull treats a missing cancel or delete flag as 0, so rows with null
                        // flags count as active. Date is compared as a yyyyMMdd string here, not
                        // as the packed integer used for the booking filter.
                        dtMst.DefaultView.RowFilter = "isnull(RC_CancelTransfer, 0) = 0 and isnull(RM_IsDeleted, 0) = 0 and Date = '" + catid + "' ";
                        dtMst = dtMst.DefaultView.ToTable();
                    }

                    string CategoryIDNot = "";
                    // Joins the category IDs into text such as "4, 7, " and then strips the
                    // trailing separator to give "4, 7". That text goes straight into an IN
                    // clause, so each ID must be a valid literal for the expression.
                    for (int i = 0; i < dtMst.Rows.Count; i++)
                    {
                        string CategoryTemp = AppShared.SafeString(dtMst.Rows[i]["BusCategoryID"]);
                        CategoryIDNot = CategoryIDNot + CategoryTemp + ", ";
                    }
                    if (CategoryIDNot.Length > 0)
                    {
                        if (CategoryIDNot.EndsWith(", "))
                        {
                            CategoryIDNot = CategoryIDNot.Remove(CategoryIDNot.Length - 2);
                        }
                    }

                    string CatNoFilter = "";
                    // When categories are listed, the filter drops bookings in those categories.
                    // When none are listed, it becomes 1 = 1, so every row passes and the same
                    // text can still be negated later.
                    if (CategoryIDNot != "")
                    {
                        CatNoFilter = "ATD_RT_BusCategoryID not in (" + CategoryIDNot + ")";
                    }
                    if (CatNoFilter == "")
                    {
                        CatNoFilter = "1 = 1";
                    }
                    if (CatNoFilter != "")
                    {
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.DefaultView.RowFilter = CatNoFilter;
                            dtResult = dtResult.DefaultView.ToTable();
                        }
                    }

                    // Keeps the first-day filter so the next-day pass can pick out exactly the
                    // rows that this filter removed.
                    string FirstDayFilter = CatNoFilter;
                    CategoryIDNot = "";
                    CatNoFilter = "";
                    DataTable dtTwo = ret.Copy();
                    var nextDate = currentDate.AddDays(1);
                    catid = nextDate.ToString("yyyyMMdd");
                    // Indexes Tables[1] without a count check, so a data set with only one table
                    // throws here and the catch returns ret as copied after the seat-map step.
                    dtMst = dsRoutes.Tables[1].Copy();
                    if (dtMst.Rows.Count > 0)
                    {
                        dtMst.DefaultView.RowFilter = "isnull(RC_CancelTransfer, 0) = 0 and isnull(RM_IsDeleted, 0) = 0 and Date = '" + catid + "' ";
                        dtMst = dtMst.DefaultView.ToTable();
                    }

                    for (int i = 0; i < dtMst.Rows.Count; i++)
                    {
                        string CategoryTemp = AppShared.SafeString(dtMst.Rows[i]["BusCategoryID"]);
                        CategoryIDNot = CategoryIDNot + CategoryTemp + ", ";
                    }
                    if (CategoryIDNot.Length > 0)
                    {
                        if (CategoryIDNot.EndsWith(", "))
                        {
                            CategoryIDNot = CategoryIDNot.Remove(CategoryIDNot.Length - 2);
                        }
                    }

                    if (CategoryIDNot != "" && CatNoFilter != "")
                    {
                        CatNoFilter = CatNoFilter + " and ATD_RT_BusCategoryID in (" + CategoryIDNot + ") ";
                    }

                    // When next-day categories exist, the filter excludes them; when none exist,
                    // it is 1 = 1, so CatNoFilter is never empty when the filter below runs.
                    if (CategoryIDNot != "" && CatNoFilter == "")
                    {
                        CatNoFilter = CatNoFilter + "ATD_RT_BusCategoryID not in (" + CategoryIDNot + ") ";
                    }
                    if (CategoryIDNot == "")
                    {
                        CatNoFilter = "1 = 1";
                    }


                    if (CatNoFilter != "")
                    {
                        if (dtTwo.Rows.Count > 0)
                        {
                            // Selects rows that the first-day filter removed and that the next-day
                            // list does not name. For example, today's list 4, 7 and tomorrow's
                            // list 7 give not (ATD_RT_BusCategoryID not in (4, 7)) and
                            // (ATD_RT_BusCategoryID not in (7)), which leaves only category 4
                            // rows. When the first-day filter is 1 = 1, its negation matches
                            // nothing.
                            dtTwo.DefaultView.RowFilter = "not (" + FirstDayFilter + ") and (" + CatNoFilter + ")";
                            dtTwo = dtTwo.DefaultView.ToTable();
                        }
                    }
                    // A row is passed to BindRows together with dtResult only when its status is
                    // 501, 502 or 503 and its ATD_Isdeleted is 0. These are the same status codes
                    // that later show the Blocked, InProgress and Confirmed images, and dtResult
                    // then becomes ret.
                    for (int i = 0; i < dtTwo.Rows.Count; i++)
                    {
                        var busStatus = AppShared.ConvertToInt32(dtTwo.Rows[i]["BusStatus"]);
                        var seatsBlocked = AppShared.ConvertToInt32(dtTwo.Rows[i]["ATD_Isdeleted"]);
                        if (busStatus == 501 || busStatus == 502 || busStatus == 503)
                        {
                            if (seatsBlocked == 0)
                            {
                                BindRows(dtResult, dtTwo, i);
                            }
                        }
                    }
                    ret = dtResult.Copy();
                }
                else
                {
                    // With no extra-route tables, only routes with RM_IsDeleted = 0 are kept.
                    // Unlike the isnull test above, a row whose RM_IsDeleted is null does not
                    // match this filter.
                    string Filter = "RM_IsDeleted = 0";
                    if (ret.Rows.Count > 0)
                    {
                        ret.DefaultView.RowFilter = Filter;
                        ret = ret.DefaultView.ToTable();
                    }
                }

                // An empty result gets one placeholder row with fixed values, FromCityName set to
                // Dummy and its locations taken from LastFromId and LastToId. Each column assigned
                // here must exist in ret, or the indexer throws and the catch takes over.
                if (ret.Rows.Count == 0)
                {
                    DataRow drnew = ret.NewRow();
                    drnew["RM_RouteTimeID"] = 100000000;
                    drnew["RM_FromLocationID"] = LastFromId;
                    drnew["RM_ToLocationID"] = LastToId;
                    drnew["FromCityName"] = "Dummy";
                    drnew["RM_RouteShortName"] = 10;
                    drnew["RM_RouteCode"] = 101;
                    drnew["RT_BusName"] = 102;
                    drnew["RT_BusTypeID"] = 103;
                    drnew["RT_RegistrationNo"] = "";
                    drnew["ATD_OnwardSeat"] = 104;
                    drnew["ATD_CTD_JourneyTransferDate"] = "";
                    drnew["BusStatus"] = 107;
                    drnew["ATD_UserID"] = 105;
                    drnew["BusCategoryID"] = 0;
                    drnew["OnwardSeatsNo"] = "--";
                    drnew["JourneyCityTime"] = "--";
                    drnew["JourneyTime"] = "--";
                    drnew["BusTypeFullName"] = "-";
                    drnew["SrNo"] = 0;
                    drnew["ATD_ATDBookingNo"] = 106;
                    drnew["SortOrder"] = 0;
                    ret.Rows.Add(drnew);
                }

                dtResult = ret.Copy();

                // The stop-booking data goes through the same two-day category lookup but without
                // the cancel or delete conditions. Both of its filters are skipped when
                // SyteVel.ShowStopBookingRoute is set, which leaves dtResult unchanged.
                DataSet dsStopRoutes = ITSDatabase.ds_AllStopBooking.Copy();
                if (dsStopRoutes.Tables.Count > 0)
                {
                    string catid = currentDate.ToString("yyyyMMdd");
                    dtMst = dsStopRoutes.Tables[0].Copy();
                    if (dtMst.Rows.Count > 0)
                    {
                        dtMst.DefaultView.RowFilter = "Date = '" + catid + "' ";
                        dtMst = dtMst.DefaultView.ToTable();
                    }

                    string CategoryIDNot = "";
                    for (int i = 0; i < dtMst.Rows.Count; i++)
                    {
                        string CategoryTemp = AppShared.SafeString(dtMst.Rows[i]["BusCategoryID"]);
                        CategoryIDNot = CategoryIDNot + CategoryTemp + ", ";
                    }
                    if (CategoryIDNot.Length > 0)
                    {
                        if (CategoryIDNot.EndsWith(", "))
                        {
                            CategoryIDNot = CategoryIDNot.Remove(CategoryIDNot.Length - 2);
                        }
                    }

                    // No 1 = 1 fallback is used here: with no categories the filter stays empty
                    // and dtResult is left as it is.
                    string CatNoFilter = "";
                    if (CategoryIDNot != "")
                    {
                        CatNoFilter = "ATD_RT_BusCategoryID not in (" + CategoryIDNot + ")";
                    }
                    if (CatNoFilter != "")
                    {
                        if (dtResult.Rows.Count > 0 && !SyteVel.ShowStopBookingRoute)
                        {
                            dtResult.DefaultView.RowFilter = CatNoFilter;
                            dtResult = dtResult.DefaultView.ToTable();
                        }
                    }

                    CategoryIDNot = "";
                    CatNoFilter = "";
                    var nextDate = currentDate.AddDays(1);
                    catid = nextDate.ToString("yyyyMMdd");
                    // As with the extra routes, a second table is required. Here the next-day
                    // categories are removed from the result directly, and no rows are re-added.
                    dtMst = dsStopRoutes.Tables[1].Copy();
                    if (dtMst.Rows.Count > 0)
                    {
                        dtMst.DefaultView.RowFilter = "Date = '" + catid + "' ";
                        dtMst = dtMst.DefaultView.ToTable();
                    }

                    for (int i = 0; i < dtMst.Rows.Count; i++)
                    {
                        string CategoryTemp = AppShared.SafeString(dtMst.Rows[i]["BusCategoryID"]);
                        CategoryIDNot = CategoryIDNot + CategoryTemp + ", ";
                    }
                    if (CategoryIDNot.Length > 0)
                    {
                        if (CategoryIDNot.EndsWith(", "))
                        {
                            CategoryIDNot = CategoryIDNot.Remove(CategoryIDNot.Length - 2);
                        }
                    }

                    if (CategoryIDNot != "")
                    {
                        CatNoFilter = CatNoFilter + "ATD_RT_BusCategoryID not in (" + CategoryIDNot + ") ";
                    }

                    if (CatNoFilter != "" && !SyteVel.ShowStopBookingRoute)
                    {
                        if (dtResult.Rows.Count > 0)
                        {
                            dtResult.DefaultView.RowFilter = CatNoFilter;
                            dtResult = dtResult.DefaultView.ToTable();
                        }
                    }
                    ret = dtResult.Copy();
                }
                // ShowColumn is set only when this point is reached, so an exception earlier
                // leaves its previous value.
                ShowColumn = true;

                // Adds the same placeholder as before, this time also setting RT_BusTypeFullName,
                // if the stop-booking filters emptied the table.
                if (ret.Rows.Count == 0)
                {
                    DataRow drnew = ret.NewRow();
                    drnew["RM_RouteTimeID"] = 100000000;
                    drnew["RM_FromLocationID"] = LastFromId;
                    drnew["RM_ToLocationID"] = LastToId;
                    drnew["FromCityName"] = "Dummy";
                    drnew["RM_RouteShortName"] = 10;
                    drnew["RM_RouteCode"] = 101;
                    drnew["RT_BusName"] = 102;
                    drnew["RT_BusTypeID"] = 103;
                    drnew["RT_RegistrationNo"] = "";
                    drnew["ATD_OnwardSeat"] = 104;
                    drnew["ATD_CTD_JourneyTransferDate"] = "";
                    drnew["BusStatus"] = 107;
                    drnew["ATD_UserID"] = 105;
                    drnew["BusCategoryID"] = 0;
                    drnew["OnwardSeatsNo"] = "--";
                    drnew["JourneyCityTime"] = "--";
                    drnew["JourneyTime"] = "--";
                    drnew["BusTypeFullName"] = "-";
                    drnew["SrNo"] = 0;
                    drnew["RT_BusTypeFullName"] = 103;
                    drnew["ATD_ATDBookingNo"] = 106;
                    drnew["SortOrder"] = 0;
                    ret.Rows.Add(drnew);
                }

                // Numbers each row from 1 in both SrNo and RetrunSeatsNo and builds its display
                // string; the placeholder row passes through this loop too.
                for (int i = 0; i < ret.Rows.Count; i++)
                {
                    ret.Rows[i]["SrNo"] = i + 1;
                    ret.Rows[i]["JourneyTime"] = ret.Rows[i]["JourneyCityTime"];
                    ret.Rows[i]["RetrunSeatsNo"] = i + 1;
                    string JourneyTime = AppShared.SafeString(ret.Rows[i]["JourneyTime"]);
                    // A time whose part before the first '-' has four characters, such as 9:30,
                    // gets a leading zero and becomes 09:30. The placeholder's -- splits into
                    // empty parts and stays as it is.
                    string[] JourneyTimeArr = JourneyTime.Split('-');
                    string strTime = AppShared.SafeString(ret.Rows[i]["JourneyTime"]);
                    if (JourneyTimeArr != null && JourneyTimeArr.Length >= 1 && JourneyTimeArr[0].Length == 4)
                    {
                        strTime = "0" + AppShared.SafeString(ret.Rows[i]["JourneyTime"]);
                    }
                    ret.Rows[i]["JourneyTime"] = strTime;
                    // Any time text without P.M, including --, is marked A.M.
                    ret.Rows[i]["TimePeriod"] = strTime.Contains("P.M") ? "P.M" : "A.M";
                    // Joins the route and category ID texts before converting them, so route 12
                    // with category 3 gives 123.
                    ret.Rows[i]["RT_BusTypeFullName"] = AppShared.ConvertToInt32(AppShared.SafeString(ret.Rows[i]["RM_RouteID"]) + AppShared.SafeString(ret.Rows[i]["BusCategoryID"]));
                    ret.Rows[i]["IsSelected"] = 0;

                    string TotalSeats = "";
                    string TotalAvlSeats = "";
                    string RouteCode = "";
                    int SeatCount = 0;

                    TotalSeats = AppShared.SafeString(ret.Rows[i]["JourneyTime"]);
                    TotalAvlSeats = AppShared.SafeString(ret.Rows[i]["FromCityName"]);
                    RouteCode = AppShared.SafeString(ret.Rows[i]["RouteCode"]);
                    var currentDateTime = DtpDateTime.Value;
                    string JourneyDate = currentDateTime.ToString("yyyyMMdd");
                    // Overwrites the transfer date of every row in ret with the picked day as a
                    // yyyyMMdd string.
                    ret.Rows[i]["ATD_ATDTransferDate"] = JourneyDate;

                    int BusTypeID = AppShared.ConvertToInt32(ret.Rows[i]["BusTypeID"]);
                    int OnwardSeat = AppShared.ConvertToInt32(ret.Rows[i]["ATD_OnwardSeat"]);

                    int RouteID = AppShared.ConvertToInt32(ret.Rows[i]["RM_RouteID"]);
                    int BusCategoryID = AppShared.ConvertToInt32(ret.Rows[i]["BusCategoryID"]);
                    // The count shown after the time comes from GetPendingFareEnqury for this row.
                    SeatCount = GetPendingFareEnqury(ret.Rows[i]);

                    string Seatstring = "";
                    // Builds HTML-like markup: the time in grey, a separator, then the bold count
                    // inside a font whose colour is the literal token %%COLOR%%, which this method
                    // leaves unreplaced.
                    Seatstring = "<font color='5D6D7E'>";
                    Seatstring = Seatstring + TotalSeats;
                    Seatstring = Seatstring + " | <font color='#%%COLOR%%'><b>";
                    Seatstring = Seatstring + SeatCount;
                    // With AutoAvailabilty off, the count is followed by [NA]; with it on,
                    // ShowAvailability chooses " Seats" over " (Available)". For example, time
                    // 09:30 and count 5 with both flags on give ...09:30 | ...<b>5 Seats.
                    if (SyteVel.AutoAvailabilty)
                    {
                        if (SyteVel.ShowAvailability)
                        {
                            Seatstring = Seatstring + " Seats";
                        }
                        else
                        {
                            Seatstring = Seatstring + " (Available)";
                        }
                    }
                    else
                    {
                        Seatstring = Seatstring + "[NA]";
                    }
                    // FromCityName is appended with no separator; for the placeholder this puts
                    // Dummy into the string, and the check below depends on that.
                    Seatstring = Seatstring + TotalAvlSeats;
                    if (SyteVel.ShowRouteCode)
                    {
                        // The route code is shown only when it converts to a nonzero integer.
                        if (AppShared.ConvertToInt32(RouteCode) != 0)
                        {
                            Seatstring = Seatstring + " | <b><font color='#FF9336'>" + RouteCode + "</font></b>";
                        }
                    }
                    // Status codes 501, 502 and 503 add the Blocked, InProgress or Confirmed
                    // image, whose path begins with the literal %%IMGPATH%% token. Other statuses,
                    // such as the placeholder's 107, add no image.
                    if (AppShared.ConvertToInt32(ret.Rows[i]["BusStatus"]) > 0)
                    {
                        if (AppShared.ConvertToInt32(ret.Rows[i]["BusStatus"]) == 501)
                        {
                            Seatstring = Seatstring + " <img src=\"%%IMGPATH%%Blocked.png\" style=\"width:30px;height:30px; \" /></b></font>";
                        }
                        else if (AppShared.ConvertToInt32(ret.Rows[i]["BusStatus"]) == 502)
                        {
                            Seatstring = Seatstring + " <img src=\"%%IMGPATH%%InProgress.png\" style=\"width:30px;height:30px; \" /></b></font >";
                        }
                        else if (AppShared.ConvertToInt32(ret.Rows[i]["BusStatus"]) == 503)
                        {
                            Seatstring = Seatstring + " <img src=\"%%IMGPATH%%Confirmed.png\" style=\"width:30px;height:30px; \" ></img></b></font>";
                        }
                    }
                    // A string containing Dummy leaves BusTypeFullName untouched, so the
                    // placeholder keeps its "-" text.
                    if (!Seatstring.Contains("Dummy"))
                    {
                        ret.Rows[i]["BusTypeFullName"] = Seatstring;
                    }

                }
                // RetainFromDateRoutes is given the FromDate column name, and the table it returns
                // replaces ret. Because the placeholder that follows is added after the numbering
                // loop, it keeps SrNo 0 and its dash texts.
                ret = RetainFromDateRoutes(ret, "FromDate");
                if (ret.Rows.Count == 0)
                {
                    DataRow drnew = ret.NewRow();
                    drnew["RM_RouteTimeID"] = 100000000;
                    drnew["RM_FromLocationID"] = LastFromId;
                    drnew["RM_ToLocationID"] = LastToId;
                    drnew["FromCityName"] = "Dummy";
                    drnew["RM_RouteShortName"] = 10;
                    drnew["RM_RouteCode"] = 101;
                    drnew["RT_BusName"] = 102;
                    drnew["RT_BusTypeID"] = 103;
                    drnew["RT_RegistrationNo"] = "";
                    drnew["ATD_OnwardSeat"] = 104;
                    drnew["ATD_CTD_JourneyTransferDate"] = "";
                    drnew["BusStatus"] = 107;
                    drnew["ATD_UserID"] = 105;
                    drnew["BusCategoryID"] = 0;
                    drnew["OnwardSeatsNo"] = "--";
                    drnew["JourneyCityTime"] = "--";
                    drnew["JourneyTime"] = "--";
                    drnew["BusTypeFullName"] = "-";
                    drnew["SrNo"] = 0;
                    drnew["RT_BusTypeFullName"] = 103;
                    drnew["ATD_ATDBookingNo"] = 106;
                    drnew["SortOrder"] = 0;
                    ret.Rows.Add(drnew);
                }

                if (ret.Rows.Count > 0)
                {
                    // When a from-location was chosen and LastTransferToDDlSelected is false,
                    // SelectedRoute takes the first row whose FromId matches OneIdSelected and
                    // falls back to the first row of ret. In every other case it takes the first
                    // row of ret.
                    if (OneIdSelected != 0 && !LastTransferToDDlSelected)
                    {
                        DataTable dtTemp = ret.Copy();
                        if (dtTemp.Rows.Count > 0)
                        {
                            dtTemp.DefaultView.RowFilter = "FromId =" + OneIdSelected;
                        }
                        dtTemp = dtTemp.DefaultView.ToTable();

                        if (dtTemp.Rows.Count > 0)
                        {
                            SelectedRoute.RM_RouteID = AppShared.ConvertToInt32(dtTemp.Rows[0]["RM_RouteID"]);
                            SelectedRoute.JM_JourneyCityTime = AppShared.SafeString(dtTemp.Rows[0]["JourneyCityTime"]);
                            SelectedRoute.RT_BusCategoryID = AppShared.ConvertToInt32(dtTemp.Rows[0]["RT_BusCategoryID"]);
                        }
                        else
                        {
                            SelectedRoute.RM_RouteID = AppShared.ConvertToInt32(ret.Rows[0]["RM_RouteID"]);
                            SelectedRoute.JM_JourneyCityTime = AppShared.SafeString(ret.Rows[0]["JourneyCityTime"]);
                            SelectedRoute.RT_BusCategoryID = AppShared.ConvertToInt32(ret.Rows[0]["RT_BusCategoryID"]);
                        }
                    }
                    else
                    {
                        SelectedRoute.RM_RouteID = AppShared.ConvertToInt32(ret.Rows[0]["RM_RouteID"]);
                        SelectedRoute.JM_JourneyCityTime = AppShared.SafeString(ret.Rows[0]["JourneyCityTime"]);
                        SelectedRoute.RT_BusCategoryID = AppShared.ConvertToInt32(ret.Rows[0]["RT_BusCategoryID"]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with the full exception text and not rethrown. ret holds
                // whatever table was last assigned, so callers can get a partly filtered table, or
                // the empty one when the failure comes before the booking copy.
                AppShared.SetErrorLog("Error On DataBinding : " + ex.ToString());
            }
            return ret;
        }
    }
}
