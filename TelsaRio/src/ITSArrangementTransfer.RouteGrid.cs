/*
 * Loads the booking data set and fills the form's From and To city combo boxes from the route
 * master rows of the current booking's route. LoadDatabase reads the set, builds empty working
 * tables with CreateDataTable, then calls FillRouteDataGrid, which collects the route's distinct
 * cities for the From list. For the chosen From city it keeps the rows whose drop-city column
 * matches, and hands them to FillCityComboBox for the To list. DT_FROM_CITY and DT_TO_CITY are
 * fields shared by these methods and rebuilt on each call, so CreateDataTable must run before
 * either fill method.
 */
#region

using System;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

#endregion

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        /// <summary>
        /// Clone copies only the column schema, so each working table starts empty with its source
        /// table's columns; the schedule and reservation copies also get two Boolean columns. DsSc
        /// must already hold the route master, schedule master and reservation tables.
        /// </summary>
        private void CreateDataTable()
        {
            DT_FROM_CITY = new DataTable();
            DT_FROM_CITY = DsSc.Tables[Table.RT_Route_Master].Clone();

            DT_TO_CITY = new DataTable();
            DT_TO_CITY = DsSc.Tables[Table.RT_Route_Master].Clone();

            DT_Schedule = new DataTable();
            DT_Schedule = DsSc.Tables[Table.RT_Schedule_Master].Clone();
            DT_Schedule.Columns.Add(Field.RD_Is_Insure, Type.GetType(AppConstants.System_Boolean));
            DT_Schedule.Columns.Add(Field.RD_Is_Attender, Type.GetType(AppConstants.System_Boolean));

            DT_RESERVATION = new DataTable();
            DT_RESERVATION = DsSc.Tables[Table.RT_Reservation].Clone();
            DT_RESERVATION.Columns.Add(Field.RD_Is_Insure, Type.GetType(AppConstants.System_Boolean));
            DT_RESERVATION.Columns.Add(Field.RD_Is_Attender, Type.GetType(AppConstants.System_Boolean));

            DT_ROUTE = new DataTable();
            DT_ROUTE = DsSc.Tables[Table.RT_Route_Master].Clone();

            DT_RES_PASSENGER = new DataTable();
        }

        private void LoadDatabase()
        {
            DsSc = new DataSet();
            // The encrypted XML file at DataSetPath is read unless data is kept in memory; in that
            // case a copy of the shared set is used, so filtering here leaves the shared set as it
            // was.
            if (AppShared.XmlSourceMemory == false)
                DsSc = AppShared.Decrypt_ReadXml(DataSetPath);
            else
                DsSc = ITSDatabase.ds_RTPickUpDrop.Copy();

            // With more than 60 tables, the set is replaced by one holding only the company
            // license table, filtered to the session's company; if that table has no rows the new
            // set stays empty.
            if (DsSc.Tables.Count > 60)
            {
                var CompanyTable = DsSc.Tables[Table.MT_Company_License].Copy();
                DsSc = new DataSet();
                if (CompanyTable.Rows.Count > 0)
                {
                    CompanyTable.DefaultView.RowFilter = Field.Comp_Id + AppShared.Company_Id_Session;
                    CompanyTable = CompanyTable.DefaultView.ToTable();
                    DsSc.Tables.Add(CompanyTable);
                    CompanyTable.Dispose();
                    CompanyTable = null;
                    GC.Collect();
                }
            }

            // The booking's saved route and city ids seed the grid and both combo boxes before
            // schedules are read.
            CreateDataTable();

            int BCFromCityID = _CurBookingVars.RTM_FromCityID;
            int BCToCityID   = _CurBookingVars.RTM_ToCityID;
            int BCRouteID    = _CurBookingVars.RM_RouteID;

            PrepareDataTableForBC(DsSc);
            FillRouteDataGrid(BCRouteID,     BCFromCityID, BCToCityID);
            FillCityInComboBox(BCFromCityID, BCToCityID,   BCRouteID, "From");
            FillCityInComboBox(BCFromCityID, BCToCityID,   BCRouteID, "To");
            PrepareDataTableForBC(DsSc);
            GetSchedules();
        }


        private void FillRouteDataGrid(int RouteID, int FromCity, int ToCity)
        {
            //By Route
            var FromDataTable = DT_FROM_CITY.Copy();
            // If the route master table is absent, this copy of the previous rows is what the loop
            // below rebuilds the field from; the field itself is emptied first.
            DT_FROM_CITY.Rows.Clear();

            // The filter expression is the field constant with the route id appended.
            var RTMRouteIdSc = Field.RTM_Route_Id + RouteID;

            if (DsSc.Tables.Contains(Table.RT_Route_Master))
            {
                FromDataTable = DsSc.Tables[Table.RT_Route_Master].Copy();
                FromDataTable.DefaultView.RowFilter = RTMRouteIdSc;
                FromDataTable = FromDataTable.DefaultView.ToTable();
            }

            // Keeps the first row for each city name: rows named A, B, A give A and B. The inner
            // scan makes this quadratic in the row count.
            for (var I = 0; I <= FromDataTable.Rows.Count - 1; I++)
            {
                var Count = false;
                for (var II = 0; II <= DT_FROM_CITY.Rows.Count - 1; II++)
                {
                    if (Convert.ToString(DT_FROM_CITY.Rows[II][Field.C2_City_Name]) ==
                        Convert.ToString(FromDataTable.Rows[I][Field.C2_City_Name]))
                    {
                        Count = true;
                        break;
                    }
                }
                if (Count == false)
                {
                    AddRow(DT_FROM_CITY, FromDataTable, I);
                }
            }

            var DisplayFilter = new[] { Field.C2_City_Name, Field.C1_City_id };
            // Narrows to distinct name and id pairs, then sorts by name, so Rows[0] below is the
            // alphabetically first city.
            DT_FROM_CITY = DT_FROM_CITY.DefaultView.ToTable(true, DisplayFilter);

            DT_FROM_CITY.DefaultView.Sort = Field.C2_City_Name;
            DT_FROM_CITY = DT_FROM_CITY.DefaultView.ToTable();

            _isFirstTime = true;

            cmb_From.DataSource    = DT_FROM_CITY;
            cmb_From.DisplayMember = Field.C2_City_Name;
            cmb_From.ValueMember   = Field.C1_City_id;
            if (FromCity != 0)
                cmb_From.SelectedValue = FromCity;


            _isFirstTime = true;
            if (FromDataTable.Rows.Count > 0)
            {
                // With no From city given, the first sorted city is used; for cities Delta (7) and
                // Alpha (3) that is 3.
                var intFromCityId = FromCity != 0 ? FromCity : Convert.ToInt32(DT_FROM_CITY.Rows[0][Field.C1_City_id].ToString());
                var RTMFromCityID = Field.STPM_Drop_City_Id + intFromCityId;
                
                FromDataTable.DefaultView.RowFilter = RTMFromCityID;
                // Rows whose drop-city column equals that id become the To source; both row
                // filters are cleared afterwards.
                DT_TO_CITY = FromDataTable.DefaultView.ToTable();
                DsSc.Tables[Table.RT_Route_Master].DefaultView.RowFilter = "";
                FromDataTable.DefaultView.RowFilter = "";
                if (DT_TO_CITY.Rows.Count > 0)
                {
                    var TodZone = DT_TO_CITY.Rows[0][Field.CTM_City_Zone1].ToString();
                    FillCityComboBox(ToCity);
                    // Set after FillCityComboBox, which writes a city name into txt_TOD, so the
                    // zone from the first matching row is what remains.
                    txt_TOD.Text = TodZone;
                }
                // Read from the first row of the whole route, not from the drop-city subset.
                txt_Total_Passenger.Text = FromDataTable.Rows[0][Field.RTM_Ac_Min_Rate].ToString();
            }
        }

        /// <summary>
        /// Same rebuild as the From list, but duplicates are found by city id compared as integers
        /// rather than by name, so two ids sharing one name both stay.
        /// </summary>
        private void FillCityComboBox(int ToCity)
        {
            var ToDataTable = DT_TO_CITY.Copy();
            DT_TO_CITY.Rows.Clear();
            for (var I = 0; I <= ToDataTable.Rows.Count - 1; I++)
            {
                var Count = false;
                for (var II = 0; II <= DT_TO_CITY.Rows.Count - 1; II++)
                {
                    if (AppShared.ConvertToInt32(DT_TO_CITY.Rows[II][Field.C1_City_id]) ==
                        AppShared.ConvertToInt32(ToDataTable.Rows[I][Field.C1_City_id]))
                    {
                        Count = true;
                        break;
                    }
                }
                if (Count == false)
                {
                    AddRow(DT_TO_CITY, ToDataTable, I);
                }
            }

            string[] DisplayFilter = { Field.C2_City_Name, Field.C1_City_id };
            DT_TO_CITY = DT_TO_CITY.DefaultView.ToTable(true, DisplayFilter);
            DT_TO_CITY.DefaultView.Sort = Field.C2_City_Name;
            DT_TO_CITY = DT_TO_CITY.DefaultView.ToTable();

            _isFirstTime = true;

            cmb_To.DataSource = DT_TO_CITY;
            cmb_To.DisplayMember = Field.C2_City_Name;
            cmb_To.ValueMember = Field.C1_City_id;
            _isFirstTime = true;
            if (ToCity != 0)
                cmb_To.SelectedValue = ToCity;

            if (DT_TO_CITY.Rows.Count > 0)
            {
                // First city after the sort by name; when reached from FillRouteDataGrid this text
                // is then replaced by the zone.
                txt_TOD.Text = AppShared.SafeString(DT_TO_CITY.Rows[0][Field.C2_City_Name]);
            }
        }
    }
}
