/*
 * Draws a bus seat chart into the first panel of ContainerControl and restyles gd, which is bound
 * to a copy of dt. ShowChart loads the seat arrangement from one of two sources: it decrypts
 * BusArrangement.xml under ITSRootDir, or it copies the in-memory ITSDatabase set. It keeps the
 * rows of the current _BusRootID that are shown and sorts them by SeatNumber. From the first row's
 * column type, whether Vip and Normal seats occur, and the highest Vip and hidden seat numbers, it
 * works out a left offset held in RowNumber, plus a width decrement and a height increment. It
 * then adds one button per shown seat, with a label and picture for alternating seats, and stores
 * the hidden rows in dtwithnonvisible.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class FrmSeatWiseFare : Form
    {
        /// <summary>
        /// Runs top to bottom with no early exit and rebuilds the panel each time, so a second call
        /// replaces the earlier chart. When the arrangement has no tables or no rows for this bus,
        /// the panel is left empty. The RowNumber blocks below run in a fixed order, and each
        /// matching block overwrites the value set before it, so the last match decides the left
        /// offset.
        /// </summary>
        private void ShowChart()
        {
            gd.AutoGenerateColumns = AppShared.ConvertToBoolean(0);
            // Binding a copy means later changes to dt do not show until this method runs again.
            gd.DataSource = dt.Copy();
            
            gd.BorderStyle = BorderStyle.None;
            // Header and row colours are the same two values swapped: headers use SearchBackColor
            // behind PanelFromBackColor text, and rows use the reverse.
            gd.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
            gd.ColumnHeadersDefaultCellStyle.ForeColor = AppShared.PanelFromBackColor;
            gd.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            gd.RowsDefaultCellStyle.BackColor = AppShared.PanelFromBackColor;
            gd.RowsDefaultCellStyle.ForeColor = AppShared.SearchBackColor;
            gd.BackgroundColor = gd.RowsDefaultCellStyle.BackColor;
            // Selection colours match the plain row colours, so a selected cell looks no different
            // from an unselected one.
            gd.DefaultCellStyle.SelectionBackColor = gd.BackgroundColor;
            gd.DefaultCellStyle.SelectionForeColor = gd.RowsDefaultCellStyle.ForeColor;
            gd.RowHeadersVisible = AppShared.ConvertToBoolean(0);
            gd.AllowUserToAddRows = AppShared.ConvertToBoolean(0);

            Panel myPanel = ContainerControl.Panel1;
            // Clearing first removes the previous chart's buttons, labels and pictures before the
            // new ones are added.
            myPanel.Controls.Clear();
            // The chart type is read once here; it later decides whether seat buttons get a click
            // handler.
            AppShared.ChartType myType = AppShared.IsColorTemp;
            string SeatNumber = "";
            string ColumnNo = "";
            string RowNo = "";
            string FlatSeat = "";
            string SeatTitle = "";           
            string VipType = "";
            string Visibility = "";
            string IsShowHide = "";
            string AlterySeat = "";
            DataSet mySet = new DataSet();
            // When XmlSourceMemory is false, the arrangement is read from the encrypted file on
            // every call; otherwise the shared in-memory set is copied, so the filter changes
            // below touch only the copy.
            if (!AppShared.XmlSourceMemory)
            {
                mySet = AppShared.Decrypt_ReadXml(ITSRootDir + "BusArrangement.xml");
            }
            else
            {
                mySet = ITSDatabase.ds_BusArrangement.Copy();
            }
            DataTable ReportTable = new DataTable();
            if (mySet.Tables.Count > 0)
            {
                if (mySet.Tables["BusArrangement"].Rows.Count > 0)
                {
                    // Narrows the view to the current bus root; only the filtered rows reach
                    // ReportTable through ToTable.
                    mySet.Tables["BusArrangement"].DefaultView.RowFilter = "BusRootID = " + _BusRootID + "";
                }
                ReportTable = mySet.Tables[AppShared.DtBusArrangement].DefaultView.ToTable();
                // Clearing the filter after ToTable leaves the view of mySet unfiltered for any
                // later reader.
                mySet.Tables["BusArrangement"].DefaultView.RowFilter = "";
            }
            // The four added columns start empty, so the loop sets each row's value to 0 or ""
            // before anything reads it.
            DataColumn Column1 = ReportTable.Columns.Add("Total", typeof(Int32));
            DataColumn Column2 = ReportTable.Columns.Add("Booked", typeof(Int32));
            DataColumn Column3 = ReportTable.Columns.Add("BoardingDropping", typeof(string));
            DataColumn Column4 = ReportTable.Columns.Add("ColorCodeID", typeof(Int32));
            for (int i = 0; i < ReportTable.Rows.Count; i++)
            {
                ReportTable.Rows[i]["ColorCodeID"] = 0;
                ReportTable.Rows[i]["Total"] = 0;                
                ReportTable.Rows[i]["BoardingDropping"] = "";
                ReportTable.Rows[i]["Booked"] = 0;
                if (AppShared.ConvertToInt32(ReportTable.Rows[i]["SeatWiseDeparture"]) == 1)
                {
                    ReportTable.Rows[i]["Booked"] = 0;
                }
            }            
            int ColumnSizeIncrementWith = 0;
            // The height increment defaults to 80 for the Client chart and 50 otherwise. Only the
            // mixed Vip/Normal branch sets it again.
            int ColumnSizeIncrementHeight = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 80 : 50;
            // AllRowsTable keeps every row, shown or hidden, from before the visibility filter;
            // the hidden-seat count further down needs it.
            DataTable AllRowsTable = ReportTable.Copy();
            // A filter is set only when rows exist, so an empty table, which has no source columns
            // when mySet had no tables, passes through ToTable unchanged.
            if (ReportTable.Rows.Count > 0)
            {
                ReportTable.DefaultView.RowFilter = "IsShowHide=1";
            }
            ReportTable = ReportTable.DefaultView.ToTable();
            if (ReportTable.Rows.Count > 0)
            {
                // Sorting by SeatNumber fixes the drawing order, which matters because each seat
                // titled "x" widens the vertical spacing of every seat drawn after it.
                ReportTable.DefaultView.Sort = "SeatNumber";
            }
            ReportTable = ReportTable.DefaultView.ToTable();
            // The count of shown rows is only a starting value; from here on RowNumber serves as
            // the left X offset of every button.
            int RowNumber = ReportTable.Rows.Count;            
            if (ReportTable.Rows.Count > 0)
            {
                // SeatTitle first holds the first row's SeatType; inside the drawing loop it is
                // replaced by each row's SeatTitle column.
                SeatTitle = AppShared.SafeString(ReportTable.Rows[0]["SeatType"]);
            }
            bool IsVip = false;
            bool IsVipNormal = false;
            // IsVip becomes true when any shown row has SeatType 'Vip', and IsVipNormal when any
            // has 'Normal'; a layout can have one kind, both or neither.
            DataTable IsVipT = ReportTable.Copy();
            if (IsVipT.Rows.Count > 0)
            {
                IsVipT.DefaultView.RowFilter = "SeatType = 'Vip'";
            }
            IsVipT = IsVipT.DefaultView.ToTable();
            IsVip = IsVipT.Rows.Count > 0;
            IsVipT = ReportTable.Copy();
            if (IsVipT.Rows.Count > 0)
            {
                IsVipT.DefaultView.RowFilter = "SeatType = 'Normal'";
            }
            IsVipT = IsVipT.DefaultView.ToTable();
            IsVipNormal = IsVipT.Rows.Count > 0;
            // The first visible row decides the column type for the whole chart. An empty table
            // gives column type 0.
            int ColumnTypeID = (ReportTable.Rows.Count > 0) ? AppShared.ConvertToInt32(ReportTable.Rows[0]["ColumnType"]) : 0;
            // Column types 1 to 6 each set a base offset, larger for the Client chart; for
            // example, type 3 gives 120 for Client and 60 otherwise. Any other type keeps the row
            // count.
            if (ColumnTypeID == 1)
            {
                RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 70 : 30;
            }
            if (ColumnTypeID == 2)
            {
                RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 110 : 50;
            }
            if (ColumnTypeID == 3)
            {
                RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 120 : 60;
            }
            if (ColumnTypeID == 4)
            {
                RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 140 : 70;
            }
            if (ColumnTypeID == 5)
            {
                // The nested conditionals read: Client gives 200 with Vip seats and 180 without;
                // other charts give 90 with Vip seats and 95 without.
                RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? IsVip ? 200 : 180 : IsVip ? 90 : 95;
            }
            if (ColumnTypeID == 6)
            {
                RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? IsVip ? 230 : 180 : IsVip ? 130 : 70;
            }

            if (ColumnTypeID == 5 || ColumnTypeID == 6)
            {
                if (ColumnTypeID == 5)
                {
                    // For type 5 the offset is 90 (Client) or 75 when exactly one of the Vip and
                    // Normal kinds is present, and 180 or 70 when both or neither are.
                    if (!IsVip && IsVipNormal == true || IsVip && !IsVipNormal)
                    {
                        RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 90 : 75;
                    }
                    else
                    {
                        RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 180 : 70;
                    }
                }
                else if (ColumnTypeID == 6)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 100 : 60;
                }
            }
            // Only a layout with both Vip and Normal seats changes the width decrement and the
            // height increment. Every other layout keeps a width decrement of 0 and the height
            // increment set at the start (80 for Client, 50 otherwise).
            if (IsVip)
            {
                // With both seat kinds present, type 5 gives an offset of 270 or 135 and a width
                // decrement of 70 or 50. Type 6 gives 300 or 150, with a decrement picked by the
                // first row's IsShowHide. Any other type gives 320 or 150 with a decrement of 200
                // or 150.
                if (IsVipNormal == true)
                {
                    if (ColumnTypeID == 5)
                    {
                        RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 270 : 135;
                        ColumnSizeIncrementHeight = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 80 : 50;
                        ColumnSizeIncrementWith = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 70 : 50;
                    }
                    else if (ColumnTypeID == 6)
                    {
                        RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 300 : 150;
                        ColumnSizeIncrementHeight = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 80 : 50;
                        ColumnSizeIncrementWith = (AppShared.SafeString(ReportTable.Rows[0]["IsShowHide"]) == "0") ? (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 160 : 150 : (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 200 : 140;
                    }
                    else
                    {
                        RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 320 : 150;
                        ColumnSizeIncrementHeight = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 80 : 50;
                        ColumnSizeIncrementWith = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 200 : 150;
                    }
                }
            }
            else
            {
                // Without Vip seats, type 5 gives 90 or 75, type 6 gives 100 or 70, and other
                // types 180 or 70; a Vip layout without Normal seats keeps its earlier offset.
                if (ColumnTypeID == 5)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 90 : 75;
                }
                else if (ColumnTypeID == 6)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 100 : 70;
                }
                else
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? IsVip ? 200 : 180 : IsVip ? 110 : 70;
                }
                if (ColumnTypeID == 5)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 90 : 75;
                }
                else if (ColumnTypeID == 6)
                {
                    // The == tests on SeatTitle are case-sensitive: this line checks "Vip", while
                    // the chains below check "VIP".
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 100 : (SeatTitle == "Vip") ? 120 : 70;
                }
                else
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? IsVip ? 200 : 180 : IsVip ? 110 : 70;
                }
            }
            // VipRowCount ends as the highest SeatNumber among shown Vip rows of column type 4, or
            // 0 when there are none.
            DataTable t= ReportTable.Copy();            
            if (t.Rows.Count > 0)
            {
                t.DefaultView.RowFilter = "SeatType = 'Vip' And ColumnType = 4";
            }
            t = t.DefaultView.ToTable();
            int VipRowCount = 0;
            for (int a = 0; a < t.Rows.Count; a++)
            {
                if (AppShared.ConvertToInt32(t.Rows[a]["SeatNumber"]) > VipRowCount)
                {
                    VipRowCount = AppShared.ConvertToInt32(t.Rows[a]["SeatNumber"]);
                }
            }
            // For column type 4, counts 3 to 7 override the offset, and counts 4 to 7 give 120,
            // 140, 160 and 180 on every chart type. Any other count leaves the offset unchanged.
            if (ColumnTypeID == 4)
            {
                if (VipRowCount == 3)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 110 : 50;
                }
                if (VipRowCount == 4)
                {
                    RowNumber = 120;
                }
                if (VipRowCount == 5)
                {
                    RowNumber = 140;
                }
                if (VipRowCount == 6)
                {
                    RowNumber = 160;
                }
                if (VipRowCount == 7)
                {
                    RowNumber = 180;
                }
            }
            else
            {
                // This chain applies whenever the first row's column type is not 4; counts 1 to 7
                // set the offset, and 0 keeps it.
                if (VipRowCount == 1)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 70 : 30;
                }
                if (VipRowCount == 2)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 110 : 50;
                }
                if (VipRowCount == 3)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 120 : 60;
                }
                if (VipRowCount == 4)
                {
                    RowNumber = (SeatTitle == "VIP") ? 140 : 70;
                }
                if (VipRowCount == 5)
                {
                    // Both branches of the SeatTitle test give 200 or 180 for Client. For other
                    // charts, a Vip layout gets 90, and a layout without Vip seats gets 120 when
                    // SeatTitle is "VIP" and 95 otherwise.
                    RowNumber = (SeatTitle == "VIP") ? (AppShared.IsColorTemp == AppShared.ChartType.Client) ? IsVip ? 200 : 180 : IsVip ? 90 : 120 : (AppShared.IsColorTemp == AppShared.ChartType.Client) ? IsVip ? 200 : 180 : IsVip ? 90 : 95;
                }
                if (VipRowCount == 6)
                {
                    RowNumber = (SeatTitle == "VIP") ? (AppShared.IsColorTemp == AppShared.ChartType.Client) ? IsVip ? 230 : 180 : IsVip ? 130 : 70 : (AppShared.IsColorTemp == AppShared.ChartType.Client) ? IsVip ? 230 : 180 : IsVip ? 130 : 70;
                }
                if (VipRowCount == 7)
                {
                    RowNumber = 320;
                }
            }
            // ChairNonShowCount is the highest SeatNumber among hidden rows (IsShowHide 0) of the
            // whole bus, taken from AllRowsTable because ReportTable holds only shown rows.
            DataTable NonShowCount= AllRowsTable.Copy();
            if (NonShowCount.Rows.Count > 0)
            {
                NonShowCount.DefaultView.RowFilter = "IsShowHide = 0";
            }
            // The hidden rows are also kept in the dtwithnonvisible field.
            dtwithnonvisible = NonShowCount = NonShowCount.DefaultView.ToTable();
            int ChairNonShowCount = 0;
            for (int a = 0; a < NonShowCount.Rows.Count; a++)
            {
                if (AppShared.ConvertToInt32(NonShowCount.Rows[a]["SeatNumber"]) > ChairNonShowCount)
                {
                    ChairNonShowCount = AppShared.ConvertToInt32(NonShowCount.Rows[a]["SeatNumber"]);
                }
            }
            // This is the last chain, so a hidden-seat count of 1 to 7 decides the offset over
            // every earlier block. Example: type 5 with a highest hidden seat of 4 gives 140 on
            // any chart type; a count of 0 keeps the earlier value.
            if (ColumnTypeID == 5)
            {
                if (ChairNonShowCount == 1)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 70 : 30;
                }
                if (ChairNonShowCount == 2)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 110 : 50;
                }
                if (ChairNonShowCount == 3)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 120 : 60;
                }
                if (ChairNonShowCount == 4)
                {
                    RowNumber = 140;
                }
                if (ChairNonShowCount == 5)
                {                    
                    RowNumber = (SeatTitle == "VIP") ? 180 : 95;
                }
                if (ChairNonShowCount == 6)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? IsVip ? 230 : 180 : IsVip ? 130 : 150;
                }
                if (ChairNonShowCount == 7)
                {
                    RowNumber = (SeatTitle == "VIP") ? 320 : 200;
                }
            }
            else
            {
                if (ChairNonShowCount == 1)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 70 : 30;
                }
                if (ChairNonShowCount == 2)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 110 : 50;
                }
                if (ChairNonShowCount == 3)
                {
                    RowNumber = (AppShared.IsColorTemp == AppShared.ChartType.Client) ? 120 : 60;
                }
                if (ChairNonShowCount == 4)
                {
                    RowNumber = 140;
                }
                if (ChairNonShowCount == 5)
                {
                    RowNumber = (SeatTitle == "VIP") ? 180 : 70;
                }
                if (ChairNonShowCount == 6)
                {
                    RowNumber = (SeatTitle == "VIP") ? 190 : 160;
                }
                if (ChairNonShowCount == 7)
                {
                    RowNumber = (SeatTitle == "VIP") ? 360 : 200;
                }
            }
            // SeatCount is the vertical step per row number; it starts at 30 and grows by 30 after
            // each seat titled "x".
            int SeatCount = 30;
            int RowCountY = 20;
            for (int b1 = 0; b1 < ReportTable.Rows.Count; b1++)
            {
                SeatNumber = AppShared.SafeString(ReportTable.Rows[b1]["SeatNumber"]);
                ColumnNo = AppShared.SafeString(ReportTable.Rows[b1]["ColumnNumber"]);
                RowNo = AppShared.SafeString(ReportTable.Rows[b1]["RowNumber"]);
                Visibility = AppShared.SafeString(ReportTable.Rows[b1]["Visibility"]);
                SeatTitle = AppShared.SafeString(ReportTable.Rows[b1]["SeatTitle"]);
                VipType = AppShared.SafeString(ReportTable.Rows[b1]["SeatType"]);
                FlatSeat = AppShared.SafeString(ReportTable.Rows[b1]["FlatSeat"]);
                IsShowHide = AppShared.SafeString(ReportTable.Rows[b1]["IsShowHide"]);
                AlterySeat = AppShared.SafeString(ReportTable.Rows[b1]["IsAreatnaterySeat"]);
                string ReNumber = AppShared.SafeString(ReportTable.Rows[b1]["SeatNumber"]);
                Control myButton;
                myButton = new Button();
                ((Button)myButton).TextAlign = ContentAlignment.BottomCenter;
                // AccessibleName joins the raw seat, column and row values before the zero
                // correction below; seat "12", column "1" and row "2" give "1212".
                myButton.AccessibleName = SeatNumber + ColumnNo + RowNo;
                // With seat-wise fare on, the name is the seat prefix plus the row value;
                // otherwise it matches AccessibleName.
                if (AppShared.ConvertToBoolean(SyteVel.OS_IsSeatWiseFare))
                {
                    myButton.Name = AppShared.SafeString(ReportTable.Rows[b1]["SeatPrefix"]) + RowNo;
                }
                else
                {
                    myButton.Name = SeatNumber + ColumnNo + RowNo;
                }
                FlatStyle myFlat = FlatStyle.Flat;
                // A seat numbered "x" gets a popup style with border size 0 and a red border
                // colour.
                if (SeatNumber == "x")
                {
                    ((Button)myButton).FlatAppearance.BorderColor = Color.Red;
                    myFlat = FlatStyle.Popup;
                    ((Button)myButton).FlatStyle = myFlat;
                    ((Button)myButton).FlatAppearance.BorderSize = 0;
                }

                // A row or column value of 0 counts as 1, so such a seat sits at Y 0 and spans one
                // column width.
                if (AppShared.ConvertToInt32(RowNo) == 0)
                {
                    RowNo = "1";
                }
                if (AppShared.ConvertToInt32(ColumnNo) == 0)
                {
                    ColumnNo = "1";
                }
                int RowWith = 0;
                int RowHeight = 0;
                int From = 0;
                int To = 0;
                // Only a layout with both Vip and Normal seats gets other cell sizes: type 5 uses
                // 140 wide by 30 high per unit, and any other type 60 by 70. Every other layout
                // uses 70 by 60.
                if ((!IsVipNormal && IsVip) || (IsVipNormal && !IsVip))
                {
                    if (ColumnTypeID == 3)
                    {
                        RowWith = 70;
                        RowHeight = 60;
                    }
                    else if (ColumnTypeID == 5)
                    {
                        RowWith = 70;
                        RowHeight = 60;
                    }
                    else
                    {
                        RowWith = 70;
                        RowHeight = 60;
                    }
                }
                else if (IsVipNormal)
                {
                    if (IsVip)
                    {
                        if (ColumnTypeID == 5)
                        {
                            RowWith = 140;
                            RowHeight = 30;
                            From = 260;
                            To = 40;
                        }
                        else
                        {
                            RowWith = 60;
                            RowHeight = 70;
                            From = 220;
                            To = 80;
                        }
                    }
                    else
                    {
                        if (ColumnTypeID == 3)
                        {
                            RowWith = 70;
                            RowHeight = 60;
                        }
                        else if (ColumnTypeID == 5)
                        {
                            RowWith = 70;
                            RowHeight = 60;
                        }
                        else
                        {
                            RowWith = 70;
                            RowHeight = 60;
                        }
                    }
                }
                else
                {
                    RowWith = 70;
                    RowHeight = 60;
                }
                // Width = ColumnNumber * RowWith - width decrement, and height = RowNumber *
                // RowHeight + height increment, as the other seat charts add their margin. Example:
                // column 2 and row 2 with RowWith 70, RowHeight 60, width decrement 0 and height
                // increment 80 (Client) gives 140 x 200; a row value of 1 gives a height of 140.
                myButton.Size = new Size((AppShared.ConvertToInt32(ColumnNo) * RowWith) - ColumnSizeIncrementWith, (AppShared.ConvertToInt32(RowNo) * RowHeight) + ColumnSizeIncrementHeight);
                if (IsShowHide == "0")
                {
                    if (ColumnNo != "1")
                    {
                        myButton.Size = new Size(myButton.Width, myButton.Height + 30);
                    }
                }
                // X = offset + (column - 1) * width decrement, and Y = (row - 1) * SeatCount.
                // Example: offset 180, decrement 0, row 3 and SeatCount 30 give (180, 60); with a
                // decrement of 0, all columns share the same X.
                myButton.Location = new Point(RowNumber + ((AppShared.ConvertToInt32(ColumnNo) - 1) * ColumnSizeIncrementWith), ((AppShared.ConvertToInt32(RowNo) - 1) * SeatCount));
                // Seat "1" in column 1 moves up 20 and becomes 10 wider and 20 shorter; for
                // example, 140 x 200 at Y 0 becomes 150 x 180 at Y -20.
                if (SeatNumber == "1")
                {
                    if (ColumnNo == "1")
                    {
                        myButton.Location = new Point(myButton.Location.X, myButton.Location.Y - 20);
                        myButton.Size = new Size(myButton.Width + 10, myButton.Height - 20);
                    }
                }
                // In column type 4 charts, Vip seats are drawn 30 pixels shorter.
                if (ColumnTypeID == 4)
                {
                    if (VipType == "Vip")
                    {
                        myButton.Size = new Size(myButton.Width, myButton.Height - 30);
                    }
                }
                // The Visibility value is the default text; seats titled Normal, Vip or Male clear
                // it below.
                myButton.Text = Visibility;
                // The font size comes from SyteVel.ButtonFontSize; the seat label below uses 4
                // points less.
                myButton.Font = new Font("Verdana", AppShared.ConvertToSingle(SyteVel.ButtonFontSize), FontStyle.Bold);
                Label mySeatLabel;
                PictureBox myPicSeat;
                // An alternating seat gets a label 16 pixels above the button and a 25-pixel-wide
                // picture 40 pixels right of the button's left edge, at the same height. FlatSeat
                // "1" chooses the " Up Seat" text, the down image and an 18-pixel height.
                if (AlterySeat == "1")
                {
                    mySeatLabel = new Label();
                    // Label names use b1 + 1, so they are one-based and unique within one chart.
                    mySeatLabel.Name = "AlterySeatName" + (b1 + 1);
                    mySeatLabel.Location = new Point(myButton.Location.X, myButton.Location.Y - 16);
                    mySeatLabel.Text = (FlatSeat == "1") ? " Up Seat" : " Down Seat";
                    mySeatLabel.Height = 16;
                    mySeatLabel.AutoSize = true;
                    mySeatLabel.TextAlign = ContentAlignment.BottomCenter;
                    mySeatLabel.Font = new Font("Verdana", AppShared.ConvertToSingle(SyteVel.ButtonFontSize) - 4, FontStyle.Bold);
                    mySeatLabel.BringToFront();
                    // The label colour follows the theme: white for theme A, red for theme B and
                    // black for any other.
                    if (SyteVel.ThemeID == AppShared.CommonColorThemeA)
                    {
                        mySeatLabel.ForeColor = Color.White;
                    }
                    else if (SyteVel.ThemeID == AppShared.CommonColorThemeB)
                    {
                        mySeatLabel.ForeColor = Color.Red;
                    }
                    else
                    {
                        mySeatLabel.ForeColor = Color.Black;
                    }
                    myPanel.Controls.Add(mySeatLabel);
                    myPicSeat = new PictureBox();
                    myPicSeat.Size = new Size(25, (FlatSeat == "1") ? 18 : 25);
                    myPicSeat.Image = (Image)((FlatSeat == "1") ? ITSImages.down : ITSImages.up);
                    myPicSeat.SizeMode = PictureBoxSizeMode.StretchImage;
                    myPicSeat.Location = new Point(myButton.Location.X + 40, myButton.Location.Y - 16);
                    myPanel.Controls.Add(myPicSeat);
                }
                // Only chart type value 0 attaches myButton_Click; buttons on other chart types
                // get no click handler.
                if ((int)myType == 0)
                {
                    ((Button)myButton).Click += new EventHandler(myButton_Click);
                }                
                // Seats titled Normal, Vip or Male are shown enabled and white, without text; Tag
                // marks Male seats with "1" and the others with "".
                if (SeatTitle == "Normal" || SeatTitle == "Vip" || SeatTitle == "Male")
                {
                    myButton.Enabled = AppShared.ConvertToBoolean(1);
                    myButton.Visible = AppShared.ConvertToBoolean(1);
                    myButton.Tag = (SeatTitle == "Male" ? "1" : "");
                    myButton.BackColor = Color.White;
                    myButton.Text = "";
                }
                // A seat titled "x" takes the chart seat colour and adds 30 to SeatCount, so every
                // seat drawn after it in SeatNumber order lies further down; after two such seats,
                // a row value of 2 gives Y 90.
                if (SeatTitle == "x")
                {
                    myButton.BackColor = AppShared.ChartSeatBackColor;
                    myButton.ForeColor = Color.Black;
                    SeatCount += 30;
                }
                // Each button is added after any label and picture of the same seat.
                myPanel.Controls.Add(myButton);
                RowCountY += 20;
            }
        }
    }
}
