#pragma warning disable 0219
#pragma warning disable 1591

namespace TelsaRio
{
    public partial class frmSetRouteFare : global::System.Windows.Forms.Form
    {
        void LoadTypeColumnOptions()
        {
            dtDayTypes.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721), typeof(int));
            global::System.Data.DataColumn nameColumn = dtDayTypes.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740), typeof(string));
            global::System.Data.DataRow firstRow = dtDayTypes.NewRow();
            firstRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721)] = (object)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42110);
            firstRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740)] = (object)A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99757);
            dtDayTypes.Rows.Add(firstRow);
            global::System.Data.DataRow secondRow = dtDayTypes.NewRow();
            secondRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721)] = (object)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42114);
            secondRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740)] = (object)A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99774);
            dtDayTypes.Rows.Add(secondRow);
            global::System.Data.DataRow thirdRow = dtDayTypes.NewRow();
            thirdRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721)] = (object)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42118);
            thirdRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740)] = (object)A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99791);
            dtDayTypes.Rows.Add(thirdRow);
            global::System.Data.DataRow fourthRow = dtDayTypes.NewRow();
            fourthRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721)] = (object)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42122);
            fourthRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740)] = (object)A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99810);
            dtDayTypes.Rows.Add(fourthRow);
            global::System.Data.DataRow fifthRow = dtDayTypes.NewRow();
            fifthRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721)] = (object)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42126);
            fifthRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740)] = (object)A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99831);
            dtDayTypes.Rows.Add(fifthRow);
            colDayType.DataSource = (object)dtDayTypes;
            colDayType.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740);
            colDayType.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721);
        }

        void LoadTimeOptions()
        {
            dtMinutes.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99850), typeof(int));
            global::System.Data.DataColumn firstTextColumn = dtMinutes.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99871));
            for (int value = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42130); value < A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42142); value += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42138))
            {
                global::System.Data.DataRow row = dtMinutes.NewRow();
                row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99850)] = (object)value;
                global::System.Data.DataRow targetRow = row;
                string textColumnName = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99871);
                string text;
                if (value > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42134))
                {
                    text = value.ToString();
                }
                else
                {
                    text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(127) + value.ToString();
                }
                targetRow[textColumnName] = (object)text;
                dtMinutes.Rows.Add(row);
            }
            colMinute.DataSource = (object)dtMinutes;
            colMinute.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99871);
            colMinute.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99850);
            colHaltMinute.DataSource = (object)dtMinutes.Copy();
            colHaltMinute.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99871);
            colHaltMinute.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99850);
            global::System.Data.DataColumn secondValueColumn = dtHours.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99892), typeof(int));
            global::System.Data.DataColumn secondTextColumn = dtHours.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99909));
            for (int value = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42146); value < A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42158); value += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42154))
            {
                global::System.Data.DataRow row = dtHours.NewRow();
                row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99892)] = (object)value;
                row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99909)] = (object)(value <= A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42150) ? (A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(127) + value.ToString()) : value.ToString());
                dtHours.Rows.Add(row);
            }
            colHour.DataSource = (object)dtHours;
            colHour.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99909);
            colHour.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99892);
            colHaltHour.DataSource = (object)dtHours.Copy();
            colHaltHour.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99909);
            colHaltHour.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99892);
        }

        void LoadRouteTimeMatrix(global::TelsaRio.Class.Properties.PROP_CurBookingVars bookingVars)
        {
            dtRouteTimeMatrix = ITSDatabase.GetRouteTimeMatrix(bookingVars);
            BindCityList(lstFromCity, dtRouteTimeMatrix.Copy(), "", A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(10754), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(19899));
            BindCityList(lstToCity, dtRouteTimeMatrix.Copy(), "", A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(10771), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20010));
            BindRouteTimeGrid(dtRouteTimeMatrix.Copy());
            int startHour = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42162);
            int startMinute = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42166);
            string[] timeParts;
            string[] timeAndMeridiem;
            string[] hourMinuteParts;
            global::System.Data.DataTable stopTable;
            int rowIndex;
            global::System.DateTime stopTime;
            if (bookingVars.JM_JourneyStartTime.ToString().Length < A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42170))
            {
                string startTime = bookingVars.JM_JourneyStartTime;
                char[] separators = new char[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42174)];
                separators[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42178)] = (char)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42182);
                timeParts = startTime.Split(separators);
                startHour = AppShared.ConvertToInt32(timeParts[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42186)]);
                startMinute = AppShared.ConvertToInt32(timeParts[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42190)]);
            }
            else
            {
                string startTimeText = bookingVars.JM_JourneyStartTime;
                char[] meridiemSeparators = new char[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42194)];
                meridiemSeparators[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42198)] = (char)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42202);
                timeAndMeridiem = startTimeText.Split(meridiemSeparators);
                string clockPart = timeAndMeridiem[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42206)];
                char[] clockSeparators = new char[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42210)];
                clockSeparators[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42214)] = (char)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42218);
                hourMinuteParts = clockPart.Split(clockSeparators);
                startHour = AppShared.ConvertToInt32(hourMinuteParts[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42222)]);
                if (timeAndMeridiem[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42226)].Trim().ToUpper() == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99650) && startHour == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42230))
                {
                    startHour = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42234);
                }
                else if (timeAndMeridiem[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42238)].Trim().ToUpper() == A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99650))
                {
                    startHour += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42242);
                }
                else if (startHour == 12)
                {
                    startHour = 0;
                }
                startMinute = AppShared.ConvertToInt32(hourMinuteParts[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42246)]);
            }
            if (dtRouteTimeMatrix.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42250))
            {
                stopTable = dtRouteTimeMatrix.Copy();
                stopTable = stopTable.DefaultView.ToTable();
                stopTable.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(19561) + AppShared.SafeString(dtRouteTimeMatrix.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42254)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(19899)]);
                stopTable = stopTable.DefaultView.ToTable();
                journeyStartTime = new global::System.DateTime(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42258), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42262), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42266), startHour, startMinute, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42270));
                stopTable.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99655), typeof(int));
                global::System.Data.DataColumn minuteColumn = stopTable.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99666), typeof(int));
                stopTable.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99679), typeof(string));
                global::System.Data.DataColumn dayOffsetColumn = stopTable.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99694), typeof(int));
                rowIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42274);
                while (rowIndex < stopTable.Rows.Count)
                {
                    stopTime = new global::System.DateTime(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42278), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42282), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42286), startHour, startMinute, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42290));
                    stopTime = stopTime.AddMinutes((double)(AppShared.ConvertToInt32(stopTable.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(40302)]) * A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42294) + AppShared.ConvertToInt32(stopTable.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(40319)])));
                    stopTable.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99655)] = (object)AppShared.ConvertToInt32(stopTime.ToString(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99711)));
                    stopTable.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99666)] = (object)AppShared.ConvertToInt32(stopTime.Minute.ToString());
                    stopTable.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99679)] = (object)stopTime.ToString(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99716));
                    stopTable.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99694)] = (object)(stopTime.Day - journeyStartTime.Day);
                    rowIndex += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42298);
                }
                BindGrid(grdRouteTime, stopTable, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42302) != 0);
            }
        }

        void BindGrid(global::System.Windows.Forms.DataGridView grid, global::System.Data.DataTable table, bool allowSort)
        {
            grid.AutoGenerateColumns = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42306) != 0;
            if (table.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42310))
            {
                grid.DataSource = (object)table;
            }
            else
            {
                grid.DataSource = null;
            }
            if (!allowSort)
            {
                foreach (global::System.Windows.Forms.DataGridViewColumn column in grid.Columns)
                {
                    column.SortMode = (global::System.Windows.Forms.DataGridViewColumnSortMode)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42314);
                }
            }
        }

        private void Grid_DataError(object sender, global::System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 0219
