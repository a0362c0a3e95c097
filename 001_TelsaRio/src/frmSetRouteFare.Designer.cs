#pragma warning disable 0219
#pragma warning disable 1591

namespace TelsaRio
{
    public partial class frmSetRouteFare : global::System.Windows.Forms.Form
    {
        void LoadTypeColumnOptions()
        {
            c699003a58b48bddd41cd5f2b862d90fd.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721), typeof(int));
            global::System.Data.DataColumn nameColumn = c699003a58b48bddd41cd5f2b862d90fd.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740), typeof(string));
            global::System.Data.DataRow firstRow = c699003a58b48bddd41cd5f2b862d90fd.NewRow();
            firstRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721)] = (object)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42110);
            firstRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740)] = (object)A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99757);
            c699003a58b48bddd41cd5f2b862d90fd.Rows.Add(firstRow);
            global::System.Data.DataRow secondRow = c699003a58b48bddd41cd5f2b862d90fd.NewRow();
            secondRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721)] = (object)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42114);
            secondRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740)] = (object)A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99774);
            c699003a58b48bddd41cd5f2b862d90fd.Rows.Add(secondRow);
            global::System.Data.DataRow thirdRow = c699003a58b48bddd41cd5f2b862d90fd.NewRow();
            thirdRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721)] = (object)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42118);
            thirdRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740)] = (object)A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99791);
            c699003a58b48bddd41cd5f2b862d90fd.Rows.Add(thirdRow);
            global::System.Data.DataRow fourthRow = c699003a58b48bddd41cd5f2b862d90fd.NewRow();
            fourthRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721)] = (object)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42122);
            fourthRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740)] = (object)A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99810);
            c699003a58b48bddd41cd5f2b862d90fd.Rows.Add(fourthRow);
            global::System.Data.DataRow fifthRow = c699003a58b48bddd41cd5f2b862d90fd.NewRow();
            fifthRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721)] = (object)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42126);
            fifthRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740)] = (object)A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99831);
            c699003a58b48bddd41cd5f2b862d90fd.Rows.Add(fifthRow);
            ce7f0a53b0c2420b27264afa634a27198.DataSource = (object)c699003a58b48bddd41cd5f2b862d90fd;
            ce7f0a53b0c2420b27264afa634a27198.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99740);
            ce7f0a53b0c2420b27264afa634a27198.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99721);
        }

        void LoadTimeOptions()
        {
            ce8f6940ef3444ae78b57aacc8b582f55.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99850), typeof(int));
            global::System.Data.DataColumn firstTextColumn = ce8f6940ef3444ae78b57aacc8b582f55.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99871));
            for (int value = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42130); value < A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42142); value += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42138))
            {
                global::System.Data.DataRow row = ce8f6940ef3444ae78b57aacc8b582f55.NewRow();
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
                ce8f6940ef3444ae78b57aacc8b582f55.Rows.Add(row);
            }
            c20ef66a8e5ead2a50c3101448f18fbf5.DataSource = (object)ce8f6940ef3444ae78b57aacc8b582f55;
            c20ef66a8e5ead2a50c3101448f18fbf5.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99871);
            c20ef66a8e5ead2a50c3101448f18fbf5.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99850);
            c0b454271707d7b23f0d1d4963c421087.DataSource = (object)ce8f6940ef3444ae78b57aacc8b582f55.Copy();
            c0b454271707d7b23f0d1d4963c421087.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99871);
            c0b454271707d7b23f0d1d4963c421087.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99850);
            global::System.Data.DataColumn secondValueColumn = c30d7a612e54e3ac8b31862dfff0369d4.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99892), typeof(int));
            global::System.Data.DataColumn secondTextColumn = c30d7a612e54e3ac8b31862dfff0369d4.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99909));
            for (int value = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42146); value < A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42158); value += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42154))
            {
                global::System.Data.DataRow row = c30d7a612e54e3ac8b31862dfff0369d4.NewRow();
                row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99892)] = (object)value;
                row[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99909)] = (object)(value <= A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42150) ? (A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(127) + value.ToString()) : value.ToString());
                c30d7a612e54e3ac8b31862dfff0369d4.Rows.Add(row);
            }
            c2f32122fc25b441eaee97268c1621ad4.DataSource = (object)c30d7a612e54e3ac8b31862dfff0369d4;
            c2f32122fc25b441eaee97268c1621ad4.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99909);
            c2f32122fc25b441eaee97268c1621ad4.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99892);
            c7ea53f4b7f9db90af65cc8d2b82c1ad8.DataSource = (object)c30d7a612e54e3ac8b31862dfff0369d4.Copy();
            c7ea53f4b7f9db90af65cc8d2b82c1ad8.DisplayMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99909);
            c7ea53f4b7f9db90af65cc8d2b82c1ad8.ValueMember = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99892);
        }

        void LoadRouteTimeMatrix(global::TelsaRio.Class.Properties.PROP_CurBookingVars bookingVars)
        {
            c36e9c2026f0db370dcd8c41574dcb7b4 = ITSDatabase.GetRouteTimeMatrix(bookingVars);
            c3286a46fb03e45ecec9f1928b757951e(c678c5b04d28e79459689af42f1ebf17a, c36e9c2026f0db370dcd8c41574dcb7b4.Copy(), "", A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(10754), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(19899));
            c3286a46fb03e45ecec9f1928b757951e(cecc06a796bf30fcfaada9283e1ab6dcb, c36e9c2026f0db370dcd8c41574dcb7b4.Copy(), "", A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(10771), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(20010));
            c3bfd5ddbc3c531a260871dd371e322f5(c36e9c2026f0db370dcd8c41574dcb7b4.Copy());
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
            if (c36e9c2026f0db370dcd8c41574dcb7b4.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42250))
            {
                stopTable = c36e9c2026f0db370dcd8c41574dcb7b4.Copy();
                stopTable = stopTable.DefaultView.ToTable();
                stopTable.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(19561) + AppShared.SafeString(c36e9c2026f0db370dcd8c41574dcb7b4.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42254)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(19899)]);
                stopTable = stopTable.DefaultView.ToTable();
                c4e25386547d74c236d270bb1025d1596 = new global::System.DateTime(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42258), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42262), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42266), startHour, startMinute, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42270));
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
                    stopTable.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(99694)] = (object)(stopTime.Day - c4e25386547d74c236d270bb1025d1596.Day);
                    rowIndex += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42298);
                }
                BindGrid(c7318df697d3bd2d36be61a0af962434a, stopTable, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(42302) != 0);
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
