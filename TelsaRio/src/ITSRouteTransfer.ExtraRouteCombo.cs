/*
 * Builds the route list for one of the form's two extra-route combo boxes. The exact text "Ext."
 * selects cbExtraRouteNo, dtpExtraRoute and m_dtExtraRoutes; any other text selects
 * cbExtraRouteNoServT, dtpExtraRouteServT and m_dtExtraRoutesSub. Trips from
 * ITSDatabase.ds_RTPickUpDrop that match the unit, origin, vehicle type and picked day become
 * display names and codes, which are sorted and stored in the chosen field. That list is narrowed
 * by the day's ExtraRoutes names and, together with rows from three more tables grouped by vehicle
 * type, passed to CopyExtraRouteRowInTo. It is then filtered and extended again from
 * ITSDatabase.dtExtraSubRoute through PrepareRouteExtraQueryString, and finally bound to the
 * combo. IsFillingExtraRoutes and IsFillingExtraSubRoutes are held true throughout, and any
 * exception is written to the error log instead of being thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {

        /// <summary>
        /// Nothing is returned; the result ends up in a field and in a combo's DataSource. UnitNo,
        /// RouteFrom and VehType are used only in the trip filter and the sub-route step.
        /// </summary>
        private void FillExtraRouteComboBox(
          int UnitNo,
          int VehType,
          int RouteFrom,
          string SelectedText)
        {
            try
            {
                // Both flags stay true until the combo has been bound at the end. If an exception
                // is thrown they are not reset, because the catch block only logs.
                this.IsFillingExtraRoutes = true;
                this.IsFillingExtraSubRoutes = true;
                DataTable extraRouteSource = new DataTable();
                extraRouteSource = SelectedText == "Ext." ? this.m_dtExtraRoutes : this.m_dtExtraRoutesSub;
                DateTimePicker extraRouteDatePicker = !(SelectedText == "Ext.") ? this.dtpExtraRouteServT : this.dtpExtraRoute;
                if (SelectedText == "Ext.")
                    this.m_dtExtraRoutes.Rows.Clear();
                else if (SelectedText == "Not.")
                    this.m_dtExtraRoutesSub.Rows.Clear();
                // For "Ext." and "Not." this repeats the clear above. For any other text, this is
                // the step that empties m_dtExtraRoutesSub.
                extraRouteSource.Rows.Clear();
                DataTable dataTable1 = new DataTable();
                bool isExtraRoute = SelectedText == "Ext.";
                // Year, zero-padded month and zero-padded day form an eight-digit yyyyMMdd string,
                // which is the integer form TripDate is compared with below.
                string sts = extraRouteDatePicker.Value.Year.ToString() + extraRouteDatePicker.Value.Month.ToString("00") + extraRouteDatePicker.Value.Day.ToString("00");
                int int32 = AppShared.ConvertToInt32(sts);
                // TripDate has the same value as its lower and upper bound, so only trips on
                // exactly the picked day pass.
                string str1 = "UnitNo=" + UnitNo + " and RouteFrom=" + RouteFrom + " and TripDate>=" + int32 + " and TripDate<=" + int32 + " and VehicleType=" + VehType;
                DataTable copy1 = ITSDatabase.ds_RTPickUpDrop.Tables["RTPickUpDrop"].Copy();
                dataTable1 = copy1.Clone();
                // When dtPickUpDrop is empty the filter is skipped and dataTable1 stays an
                // empty table with the same columns, which still gets the two columns below and
                // yields an empty route list.
                if (this.dtPickUpDrop.Rows.Count > 0)
                {
                    // The gate above checks this.dtPickUpDrop, a different table from copy1, which
                    // is the one filtered here.
                    dataTable1 = copy1.Copy();
                    if (dataTable1.Rows.Count > 0)
                    {
                        dataTable1.DefaultView.RowFilter = str1;
                        dataTable1 = dataTable1.DefaultView.ToTable();
                    }
                }

                // DataColumnCollection.Add throws if a column with this name already exists. The
                // source table therefore must not already contain RouteName or RouteCode, or the
                // method ends in the catch.
                dataTable1.Columns.Add("RouteName", typeof(string));
                DataColumn column1 = dataTable1.Columns.Add("RouteCode", typeof(string));

                for (int index = 0; index < dataTable1.Rows.Count; ++index)
                {
                    // RouteName is rebuilt from its current text, a space and RouteNameB.
                    // RouteCode then copies that combined text and is rewritten again in copy2
                    // below.
                    dataTable1.Rows[index]["RouteName"] = AppShared.SafeString(dataTable1.Rows[index]["RouteName"]) + " " + AppShared.SafeString(dataTable1.Rows[index]["RouteNameB"]);
                    dataTable1.Rows[index]["RouteCode"] = AppShared.SafeString(dataTable1.Rows[index]["RouteName"]);
                }

                DataTable copy2 = dataTable1.Copy();
                for (int index = 0; index < copy2.Rows.Count; ++index)
                {
                    // A code whose part after the first '/' has exactly two characters gets a
                    // leading zero. With RouteNumber "5", "7/12" becomes "5 07/12", while "7/123"
                    // or a code without '/' is only prefixed.
                    string[] strArray = copy2.Rows[index]["RouteCode"].ToString().Split('/');
                    string str2 = copy2.Rows[index]["RouteCode"].ToString();
                    if (strArray != null && strArray.Length >= 2 && strArray[1].Length == 2)
                        str2 = "0" + copy2.Rows[index]["RouteCode"].ToString();
                    // RouteNumber is read from dataTable1 at the same index, which lines up
                    // because copy2 is an unsorted copy of it.
                    copy2.Rows[index]["RouteCode"] = AppShared.SafeString(dataTable1.Rows[index]["RouteNumber"]) + " " + str2;
                }

                // The sort by RouteName descending is applied once here; the later RowFilter and
                // ToTable steps set no Sort of their own.
                copy2.DefaultView.Sort = "RouteName desc";
                DataTable dataTable2 = copy2.DefaultView.ToTable();
                DataTable dataTable3 = dataTable2.Copy();
                // The sorted list is stored in the chosen field before the ExtraRoutes step, so
                // extraRoutes below starts from it.
                if (isExtraRoute)
                    this.m_dtExtraRoutes = dataTable2.DefaultView.ToTable();
                else
                    this.m_dtExtraRoutesSub = dataTable2.DefaultView.ToTable();
                DataTable extraRoutes = isExtraRoute ? this.m_dtExtraRoutes : this.m_dtExtraRoutesSub;
                DataSet copy3 = ITSDatabase.ds_ExtraRoutes.Copy();

                // This path reads tables named ExtraRoutes, ExtraRoutesDayBeforeYesterday,
                // ExtraRoutesYesterday and ExtraRoutesToday. If a name is missing, Tables[name]
                // returns null, and the Copy call throws into the catch.
                if (copy3.Tables.Count > 0)
                {
                    string str3 = "";
                    string str4 = "";
                    dataTable3 = extraRoutes.Copy();
                    string str5 = extraRouteDatePicker.Value.ToString("yyyy-MM-dd");
                    DataTable copy5 = copy3.Tables["ExtraRoutes"].Copy();
                    if (copy5.Rows.Count > 0)
                    {
                        // ExtraRoutes rows are matched as text against the picked day in
                        // yyyy-MM-dd form.
                        copy5.DefaultView.RowFilter = "Date ='" + str5 + "'";
                        copy5 = copy5.DefaultView.ToTable();
                    }
                    for (int index = 0; index < copy5.Rows.Count; ++index)
                    {
                        string str6 = AppShared.SafeString(copy5.Rows[index]["RouteName"]);
                        // Names are joined with "#%" and each name becomes its own quoted
                        // literal below, so "R1" and "R2" give RouteCode not in('R1','R2').
                        str4 = str4 + str6 + "#%";
                    }
                    // Trims the trailing separator, so "R1#%R2#%" becomes "R1#%R2".
                    if (str4.Length > 0 && str4.EndsWith("#%"))
                        str4 = str4.Remove(str4.Length - 2);
                    if (str4 != "")
                        str3 = " RouteCode not in('" + str4.Replace("#%", "','") + "')";

                    // If the day has no ExtraRoutes names, the fallback keeps only rows whose
                    // RouteCode text starts with 9.
                    if (str3 == "")
                        str3 = "RouteCode like '9%'";
                    if (str3 != "" && dataTable3.Rows.Count > 0)
                    {
                        dataTable3.DefaultView.RowFilter = str3;
                        dataTable3 = dataTable3.DefaultView.ToTable();
                    }
                    string str7 = "";
                    string str8 = "";
                    // Each of the three following blocks starts from a fresh copy of the full
                    // extraRoutes list, not from dataTable3. Rows dropped by the filter above can
                    // therefore still be passed on here.
                    DataTable copy6 = extraRoutes.Copy();
                    DateTime dateTime = extraRouteDatePicker.Value;
                    // All three blocks match their table's Date against the picked day plus one,
                    // not against the picked day itself.
                    dateTime = dateTime.AddDays(1.0);
                    string str9 = dateTime.ToString("yyyy-MM-dd");
                    DataTable copy7 = copy3.Tables["ExtraRoutesDayBeforeYesterday"].Copy();
                    if (copy7.Rows.Count > 0)
                    {
                        copy7.DefaultView.RowFilter = "Date ='" + str9 + "'";
                        copy7 = copy7.DefaultView.ToTable();
                    }
                    for (int index = 0; index < copy7.Rows.Count; ++index)
                    {
                        string str6 = AppShared.SafeString(copy7.Rows[index]["RouteName"]);
                        str8 = str8 + str6 + "#%";
                    }
                    if (str8.Length > 0 && str8.EndsWith("#%"))
                        str8 = str8.Remove(str8.Length - 2);
                    if (str8 != "")
                        str7 = " RouteCode not in('" + str8.Replace("#%", "','") + "')";
                    if (str8 == "")
                        str7 = "RouteCode like '9%'";
                    if (str7 != "" && copy6.Rows.Count > 0)
                    {
                        copy6.DefaultView.RowFilter = str7;
                        copy6 = copy6.DefaultView.ToTable();
                    }
                    for (int index = 0; index < copy6.Rows.Count; ++index)
                    {
                        int num1 = AppShared.ConvertToInt32(copy6.Rows[index]["VehicleType"]);
                        int num2 = AppShared.ConvertToInt32(copy6.Rows[index]["IsExtra"]);
                        // This block passes only vehicle types 1, 6 and 11 with IsExtra equal to
                        // 0. The next two use 2, 7, 12 and 3, 8, 13, so any one row passes the
                        // check in at most one block.
                        if (num1 == 1 || num1 == 6 || num1 == 11)
                        {
                            if (num2 == 0)
                                this.CopyExtraRouteRowInTo(dataTable3, copy6, index);
                        }
                    }
                    string str10 = "";
                    string str11 = "";
                    DataTable copy8 = extraRoutes.Copy();
                    DateTime datetime1 = extraRouteDatePicker.Value;
                    datetime1 = datetime1.AddDays(1.0);
                    string str12 = datetime1.ToString("yyyy-MM-dd");
                    DataTable copy9 = copy3.Tables["ExtraRoutesYesterday"].Copy();
                    if (copy9.Rows.Count > 0)
                    {
                        copy9.DefaultView.RowFilter = "Date ='" + str12 + "'";
                        copy9 = copy9.DefaultView.ToTable();
                    }
                    for (int index = 0; index < copy9.Rows.Count; ++index)
                    {
                        string str6 = AppShared.SafeString(copy9.Rows[index]["RouteName"]);
                        str11 = str11 + str6 + "#%";
                    }
                    if (str11.Length > 0 && str11.EndsWith("#%"))
                        str11 = str11.Remove(str11.Length - 2);
                    if (str11 != "")
                    {
                        if (str10 == "")
                            str10 = " RouteCode not in('" + str11.Replace("#%", "','") + "')";
                    }
                    if (str11 == "")
                        str10 = "RouteCode like '9%'";
                    if (str10 != "" && copy8.Rows.Count > 0)
                    {
                        copy8.DefaultView.RowFilter = str10;
                        copy8 = copy8.DefaultView.ToTable();
                    }
                    for (int index = 0; index < copy8.Rows.Count; ++index)
                    {
                        int num1 = AppShared.ConvertToInt32(copy8.Rows[index]["VehicleType"]);
                        int num2 = AppShared.ConvertToInt32(copy8.Rows[index]["IsExtra"]);
                        if (num1 == 2 || num1 == 7 || num1 == 12)
                        {
                            if (num2 == 0)
                                this.CopyExtraRouteRowInTo(dataTable3, copy8, index);
                        }
                    }
                    string str13 = "";
                    string str14 = "";
                    DataTable copy10 = extraRoutes.Copy();
                    DateTime datetime2 = extraRouteDatePicker.Value;
                    datetime2 = datetime2.AddDays(1.0);
                    string str15 = datetime2.ToString("yyyy-MM-dd");
                    DataTable copy11 = copy3.Tables["ExtraRoutesToday"].Copy();
                    if (copy11.Rows.Count > 0)
                    {
                        copy11.DefaultView.RowFilter = "Date ='" + str15 + "'";
                        copy11 = copy11.DefaultView.ToTable();
                    }
                    for (int index = 0; index < copy11.Rows.Count; ++index)
                    {
                        string str6 = AppShared.SafeString(copy11.Rows[index]["RouteName"]);
                        str14 = str14 + str6 + "#%";
                    }
                    if (str14.Length > 0 && str14.EndsWith("#%"))
                        str14 = str14.Remove(str14.Length - 2);
                    if (str14 != "")
                    {
                        if (str13 == "")
                            str13 = " RouteCode not in('" + str14.Replace("#%", "','") + "')";
                    }
                    if (str14 == "")
                        str13 = "RouteCode like '9%'";
                    if (str13 != "" && copy10.Rows.Count > 0)
                    {
                        copy10.DefaultView.RowFilter = str13;
                        copy10 = copy10.DefaultView.ToTable();
                    }
                    for (int index = 0; index < copy10.Rows.Count; ++index)
                    {
                        int num1 = AppShared.ConvertToInt32(copy10.Rows[index]["VehicleType"]);
                        int num2 = AppShared.ConvertToInt32(copy10.Rows[index]["IsExtra"]);
                        if (num1 == 3 || num1 == 8 || num1 == 13)
                        {
                            if (num2 == 0)
                                this.CopyExtraRouteRowInTo(dataTable3, copy10, index);
                        }
                    }
                    // dataTable3 now replaces extraRoutes. The stored field still holds the
                    // unfiltered sorted list until it is reassigned at the end.
                    extraRoutes = dataTable3.Copy();
                }
                else
                {
                    // When ds_ExtraRoutes has no tables, the main combo keeps only rows with
                    // UnitNo 0 and the other combo keeps codes starting with 9.
                    string tripFilter = isExtraRoute ? "UnitNo=0" : "RouteCode like '9%'";
                    if (extraRoutes.Rows.Count > 0)
                    {
                        extraRoutes.DefaultView.RowFilter = tripFilter;
                        extraRoutes = extraRoutes.DefaultView.ToTable();
                    }
                }

                string sim1 = extraRouteDatePicker.Value.ToString("yyyy-MM-dd");
                DataTable copy12 = extraRoutes.Copy();
                DataTable copy13 = ITSDatabase.dtExtraSubRoute.Copy();
                // An empty sub-route table skips FilterDataTableByDateRange. When table1 ends up
                // empty, the whole block below is skipped and extraRoutes is kept as it is.
                DataTable table1 = copy13.Rows.Count <= 0 ? copy13.Copy() : AppShared.FilterDataTableByDateRange(copy13, "Date", sim1);
                DataTable table2 = table1.Copy();
                if (table1.Rows.Count > 0)
                {
                    // Query strings for index 0 and 1 are applied one after another, so copy12
                    // keeps only rows that pass both. An empty string leaves copy12 unchanged.
                    for (int index = 0; index < 2; ++index)
                    {
                        string str = this.PrepareRouteExtraQueryString(index, table1.Copy(), UnitNo, VehType, sim1);
                        if (str != "" && table1.Rows.Count > 0)
                        {
                            copy12.DefaultView.RowFilter = str;
                            copy12 = copy12.DefaultView.ToTable();
                        }
                    }
                    if (table2.Rows.Count > 0)
                    {
                        table2.DefaultView.RowFilter = "Date='" + sim1 + "' and  UnitNo=" + UnitNo + " and VehicleType='" + VehType + "'";
                        table2 = table2.DefaultView.ToTable();
                    }
                    // Only sub-route rows for this exact day, unit and vehicle type are passed to
                    // CopyExtraRouteRowInTo, with copy12 as the first argument.
                    DataTable copy14 = table2.Copy();
                    for (int index = 0; index < copy14.Rows.Count; ++index)
                        this.CopyExtraRouteRowInTo(copy12, copy14, index);
                    extraRoutes = copy12.Copy();
                }
                // Applies the same two-character padding to every row now in extraRoutes; for
                // example, "7/12" becomes "07/12".
                for (int index = 0; index < extraRoutes.Rows.Count; ++index)
                {
                    string[] strArray = extraRoutes.Rows[index]["RouteCode"].ToString().Split('/');
                    string str = extraRoutes.Rows[index]["RouteCode"].ToString();
                    if (strArray != null && strArray.Length >= 2 && strArray[1].Length == 2)
                        str = "0" + extraRoutes.Rows[index]["RouteCode"].ToString();

                    extraRoutes.Rows[index]["RouteCode"] = str;
                }
                // An empty result gets one placeholder row with "0000" names and code "0", so the
                // combo always has an item. The table must have RouteNumber, RouteCode, RouteName
                // and RouteNameB columns for this.
                if (extraRoutes.Rows.Count == 0)
                {
                    DataRow row = extraRoutes.NewRow();
                    row["RouteNumber"] = "0000";
                    row["RouteCode"] = "0";
                    row["RouteName"] = "0000";
                    row["RouteNameB"] = "0000";
                    row["RouteCode"] = "0";
                    extraRoutes.Rows.Add(row);
                }
                // Setting DataSource on a ComboBox can raise its selection-change events.
                // IsSkipExtraRouteSelection is false while the main combo is bound and true
                // afterwards; the ServT combo is bound without changing it.
                if (isExtraRoute)
                {
                    this.m_dtExtraRoutes = extraRoutes;
                    this.IsSkipExtraRouteSelection = false;
                    this.cbExtraRouteNo.DataSource = this.m_dtExtraRoutes;
                    this.cbExtraRouteNo.DisplayMember = "RouteName";
                    this.cbExtraRouteNo.ValueMember = "RouteCode";
                    this.IsSkipExtraRouteSelection = true;
                }
                else
                {
                    this.m_dtExtraRoutesSub = extraRoutes;
                    this.cbExtraRouteNoServT.DataSource = this.m_dtExtraRoutesSub;
                    this.cbExtraRouteNoServT.DisplayMember = "RouteName";
                    this.cbExtraRouteNoServT.ValueMember = "RouteCode";
                }
                // These resets run only if every step above succeeded.
                this.IsFillingExtraRoutes = false;
                this.IsFillingExtraSubRoutes = false;
            }
            catch (Exception ex)
            {
                // The exception is logged with the method name and not rethrown, so the caller
                // gets no signal. The flag returned by SetErrorLog is not used.
                bool errorLog = ITSDatabase.SetErrorLog("FillExtraRouteComboBox " + ex.ToString());
            }
        }
    }
}
