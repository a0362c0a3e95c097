/*
 * Counts the rows of a booking DataTable by booking type and agent type, writes the totals into
 * the form's summary controls, and builds dtAgentChart, a table of row counts per agent value
 * pair. SetBookingSummaryCounts first resets the control texts and every counter, including seven
 * counters declared outside this method, so each call recounts from its own starting values
 * instead of adding to the last call's totals. It then makes one pass over the table for the
 * counts and colours the chart buttons. After that it makes a set of passes over copies of the
 * table to fill the agent chart. Any exception inside that work is logged and swallowed, so the
 * form keeps whatever had been set before the failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelsaRio.DataBase;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Expects bookingTable to carry the booking-type and agent columns read below. A null
        /// table, or a missing or mistyped column, throws inside the try and only reaches the error
        /// log. Other code of the form can read the results afterwards from the control texts, from
        /// dtAgentChart and from the counter fields such as freightTotal, webSeatCount and
        /// courierCount.
        /// </summary>
        private void SetBookingSummaryCounts(System.Data.DataTable bookingTable)
        {
            //To set the Lebale values as per commands
            c15bf62bdff6832a4c993516d0de7cb8c.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(161792);
            c9d949abfa78d754e78b6909a4ff6f34b.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(161813);
            c12a151e6b022e402db68d7cda1a17720.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(161832);
            c0d19cd330ef018172b6d6c79e1a030af.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(161851);
            c3565f757b9493cde5d351fcabd42088e.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(161872);
            c8b0e0a1a4971f284dc309a861a8ba22a.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(161891);
            c39fb996823ed92a25c66e1f68050598a.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(161912);
            c69484b63bf3a2cb76acfbeb3081eb9cd.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(161933);
            c92bb4e161605245b12a20c22161af66b.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(161956);
            cda46536930de99d7f2af58b29bd206b9.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(161977);
            c8c9cc7ea951b2a7a94e097486b895883.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162004);
            c8ddaff7f48eac877b9e26b19ad1988d8.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162021);

            // These twelve locals start from the returned values. The loop raises most of them
            // once per matching row, while commonCount and cubeDetailCount are replaced outright
            // instead of added to.
            int seatCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89470);
            int parcelCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89474);
            int freightCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89478);
            int webFreightCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89482);
            int cargoCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89486);
            int cargoDetailCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89490);
            int cubeCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89494);
            int cubeDetailCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89498);
            int courlCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89502);
            int pariyatanCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89506);
            int quotationCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89510);
            int commonCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89514);
            // These seven are fields, not locals, so resetting them here is what stops one call's
            // totals from carrying into the next; they keep this call's results after the method
            // returns.
            c1da7ed9e8577f0c1412d2a79a7865b62 = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89518);
            freightTotal = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89522);
            externalAgentFreightCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89526);
            c24455c9269a4e7ff4e599526d5d84ce4 = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89530);
            webSeatCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89534);
            webParcelCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89538);
            courierCount = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89542);

            // dtAgentChart stays as this three-column table if the row count is too low, or if the
            // work below fails before the later replacement. Columns added without a type are
            // string columns, whereas the rebuilt table's count column is typed int.
            dtAgentChart = new DataTable();
            dtAgentChart.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(75934));
            dtAgentChart.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(22165));
            dtAgentChart.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162044));
            try
            {
                // The counting and chart work runs only when the row count exceeds this threshold.
                // Otherwise the else branch writes a single message and everything else keeps its
                // reset values.
                if (bookingTable.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89546))
                {
                    // Picks rows whose booking-type column equals AppShared.CommonBookingText and
                    // whose three looked-up int columns all equal AppShared.SelectAllInteger.
                    // Field<int> cannot return DBNull, so a null in one of those columns, on a row
                    // that reaches that test, throws and sends the whole summary to the error log.
                    List<DataRow> commonRows =
                        (from DataRow row in bookingTable.AsEnumerable()
                         where row.Field<string>(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(30970)) == AppShared.CommonBookingText
                           && row.Field<int>(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(21892)) == AppShared.SelectAllInteger
                           && row.Field<int>(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(21420)) == AppShared.SelectAllInteger
                           && row.Field<int>(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(19627)) == AppShared.SelectAllInteger
                         select row).ToList();

                    // commonCount takes the number of matched rows only when that number beats the
                    // threshold; otherwise it keeps its starting value.
                    int commonRowCount = commonRows.Count;
                    if (commonRowCount > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89550))
                        commonCount = commonRowCount;

                    // cubeDetailValue comes from a single fixed row of the table, not a sum over
                    // rows, and replaces cubeDetailCount only when it is above its threshold. If
                    // that row index is not present, the indexer throws and the catch logs it.
                    Int32 cubeDetailValue = AppShared.ConvertToInt32(bookingTable.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89554)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(160568)]);
                    if (cubeDetailValue > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89558))
                        cubeDetailCount = cubeDetailValue;

                    // Each visited row is classified by its booking type, converted through
                    // AppShared.ConvertToInt32 and cast to the enum. A value outside the listed
                    // types falls through every branch and is not counted anywhere.
                    for (int rowIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89562); rowIndex < bookingTable.Rows.Count; rowIndex += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89706))
                    {
                        AppShared.BookingType bookingType = (AppShared.BookingType)AppShared.ConvertToInt32(bookingTable.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(30970)]);
                        AppShared.AgentType agentType = (AppShared.AgentType)AppShared.ConvertToInt32(bookingTable.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(75934)]);

                        if (bookingType == AppShared.BookingType.Seat)
                        { seatCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89570); }
                        else if (bookingType == AppShared.BookingType.Parcel)
                        { parcelCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89578); }
                        else if (bookingType == AppShared.BookingType.WebSeat)
                        { webSeatCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89586); }
                        else if (bookingType == AppShared.BookingType.WebParcel)
                        { webParcelCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89594); }
                        else if (bookingType == AppShared.BookingType.Freight)
                        {
                            // freightCount is incremented for every Freight row whatever its agent
                            // type. The three agent-specific counters are extra breakdowns on top
                            // of it, and a Freight row with any other agent type reaches only
                            // freightCount.
                            if (agentType == AppShared.AgentType.NoAgent)
                            {
                                if (bookingType == AppShared.BookingType.Freight)
                                {
                                    c24455c9269a4e7ff4e599526d5d84ce4 += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89610);
                                }
                            }
                            else if (agentType == AppShared.AgentType.External)
                            {
                                externalAgentFreightCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89618);
                            }
                            else if (agentType == AppShared.AgentType.Ticket)
                            {
                                c1da7ed9e8577f0c1412d2a79a7865b62 += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89626);
                            }
                            freightCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89630);
                        }
                        else if (bookingType == AppShared.BookingType.WebFreight)
                        { webFreightCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89638); }
                        else if (bookingType == AppShared.BookingType.Cargo)
                        { cargoCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89646); }
                        else if (bookingType == AppShared.BookingType.CargoDetail)
                        { cargoDetailCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89654); }
                        else if (bookingType == AppShared.BookingType.Cube)
                        { cubeCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89662); }
                        else if (bookingType == AppShared.BookingType.CubeDetail)
                        { cubeDetailCount = cubeDetailValue; }
                        else if (bookingType == AppShared.BookingType.Courl)
                        { courlCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89674); }
                        else if (bookingType == AppShared.BookingType.Courier)
                        { courierCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89682); }
                        else if (bookingType == AppShared.BookingType.Pariyatan)
                        { pariyatanCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89690); }
                        else if (bookingType == AppShared.BookingType.Quotation)
                        { quotationCount += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89698); }
                    }

                    // Each text is a looked-up prefix joined to a count. String concatenation
                    // converts the int by itself, so the explicit ToString on some of these lines
                    // gives the same result.
                    c15bf62bdff6832a4c993516d0de7cb8c.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162063) + seatCount;
                    // The parentheses make the three counts add up before the prefix is joined.
                    // With counts 2, 3 and 4 the text ends in 9; without the parentheses,
                    // concatenation would append 2, 3 and 4 as separate digits. webSeatCount
                    // appears only inside this combined total.
                    c9d949abfa78d754e78b6909a4ff6f34b.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162080) + (parcelCount + webParcelCount + webSeatCount).ToString();
                    // When courierCount is at or below the threshold, the text shows freightCount
                    // alone under one prefix. Above it, courier rows are added to the freight
                    // figure under another prefix, again summed inside parentheses before joining.
                    c12a151e6b022e402db68d7cda1a17720.Text = courierCount <= A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89710) ? A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162095) + freightCount : A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162110) + (freightCount + courierCount);
                    c0d19cd330ef018172b6d6c79e1a030af.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162121) + webFreightCount;
                    c3565f757b9493cde5d351fcabd42088e.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162138) + cargoCount;
                    c8b0e0a1a4971f284dc309a861a8ba22a.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162153) + cargoDetailCount;
                    c39fb996823ed92a25c66e1f68050598a.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162170) + cubeCount.ToString();
                    c69484b63bf3a2cb76acfbeb3081eb9cd.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162187) + cubeDetailCount;
                    c92bb4e161605245b12a20c22161af66b.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162206) + courlCount;
                    cda46536930de99d7f2af58b29bd206b9.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162223) + pariyatanCount;
                    c8c9cc7ea951b2a7a94e097486b895883.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162244) + quotationCount;
                    c8ddaff7f48eac877b9e26b19ad1988d8.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162259) + commonCount;

                    // freightTotal, which started from a looked-up value, now holds the counted
                    // Freight rows and keeps them after return; WebFreight and Courier rows are
                    // not part of it.
                    freightTotal = freightCount;

                    // The order of this array pairs each button with the entry at the same index
                    // in AppShared.BookingChartTextColor, so reordering it changes which colour
                    // each button gets. c69484b63bf3a2cb76acfbeb3081eb9cd and
                    // c8ddaff7f48eac877b9e26b19ad1988d8 are not in it.
                    Button[] chartButtons = new Button[]
                    {
                        c15bf62bdff6832a4c993516d0de7cb8c, c9d949abfa78d754e78b6909a4ff6f34b, c12a151e6b022e402db68d7cda1a17720,
                        c0d19cd330ef018172b6d6c79e1a030af, c3565f757b9493cde5d351fcabd42088e, c8b0e0a1a4971f284dc309a861a8ba22a,
                        c39fb996823ed92a25c66e1f68050598a, c92bb4e161605245b12a20c22161af66b, c8c9cc7ea951b2a7a94e097486b895883,
                        cda46536930de99d7f2af58b29bd206b9
                    };

                    // Stopping at the shorter of the two arrays means a colour array with fewer
                    // entries leaves the later buttons unstyled instead of throwing. Null slots
                    // are skipped.
                    for (int buttonIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89758); buttonIndex < chartButtons.Length && buttonIndex < AppShared.BookingChartTextColor.Length; buttonIndex += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89770))
                    {
                        if (chartButtons[buttonIndex] != null)
                        {
                            // The one Color returned is used for both the text and the flat
                            // border, so the two always match on each styled button.
                            Color textColor = ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[buttonIndex]);
                            chartButtons[buttonIndex].ForeColor = textColor;
                            chartButtons[buttonIndex].FlatStyle = FlatStyle.Flat;
                            chartButtons[buttonIndex].FlatAppearance.BorderColor = textColor;
                            chartButtons[buttonIndex].FlatAppearance.BorderSize = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89766);
                        }
                    }
                    // c8ddaff7f48eac877b9e26b19ad1988d8, which shows commonCount, gets fixed white
                    // text and a white border instead of an entry from the colour array.
                    c8ddaff7f48eac877b9e26b19ad1988d8.ForeColor = Color.White;
                    c8ddaff7f48eac877b9e26b19ad1988d8.FlatStyle = FlatStyle.Flat;
                    c8ddaff7f48eac877b9e26b19ad1988d8.FlatAppearance.BorderColor = Color.White;
                    c8ddaff7f48eac877b9e26b19ad1988d8.FlatAppearance.BorderSize = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89778);

                    dtAgentChart = new DataTable();
                    DataTable filteredTable = new DataTable();
                    // Filtering a copy leaves the caller's bookingTable and its DefaultView
                    // unchanged; the view keeps only rows matching the looked-up expression.
                    filteredTable = bookingTable.Copy();
                    filteredTable.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162282);
                    // ToTable's first argument is the distinct flag, here taken from comparing a
                    // looked-up value with zero; when true, duplicate pairs are dropped. Only the
                    // agent-type column and one other column are kept, so dt lists the value pairs
                    // to chart.
                    DataTable dt = filteredTable.DefaultView.ToTable(A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89794) != 0, new string[] { A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(75934), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(22165) });

                    // Clone copies only dt's two-column schema, so dtAgentChart starts empty and
                    // then gains an int count column. Anything dtAgentChart held before is
                    // discarded.
                    dtAgentChart = dt.Clone();
                    dtAgentChart.Columns.Add(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162044), typeof(int));

                    for (int rowIndex = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89798); rowIndex < dt.Rows.Count; rowIndex += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89830))
                    {
                        // Counts run against a fresh copy of the full bookingTable, not the
                        // filtered copy, so rows the earlier filter dropped still count. The work
                        // grows with the number of pairs times the number of rows.
                        DataTable agentRows = bookingTable.Copy();
                        // The filter text splices both pair values, turned into text with
                        // ToString, between looked-up pieces. Those values go in unchanged, so
                        // their text form is exactly what the filter compares against.
                        agentRows.DefaultView.RowFilter = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162325) + dt.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(75934)].ToString() + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162408) + dt.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(22165)].ToString() + A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(28025);
                        agentRows = agentRows.DefaultView.ToTable();

                        int agentRowCount = agentRows.Rows.Count;
                        // A pair gets a chart row only when its matching-row count exceeds the
                        // threshold, so dtAgentChart can end up with fewer rows than dt.
                        if (agentRowCount > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(89826))
                        {
                            DataRow chartRow = dtAgentChart.NewRow();
                            chartRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(75934)] = dt.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(75934)];
                            chartRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(22165)] = dt.Rows[rowIndex][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(22165)];
                            chartRow[A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162044)] = agentRowCount;
                            dtAgentChart.Rows.Add(chartRow);
                        }
                    }
                }
                else
                {
                    // Only this control's text changes here. The twelve summary controls keep the
                    // texts set at the top, and dtAgentChart keeps its untyped three-column form
                    // with no rows.
                    c29d02828babfbec7844281aacf30550e.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162451);
                }
            }
            catch (Exception ex)
            { AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(162472) + ex.ToString()); }
        }//End To set the Lebale values as per commands
    }
}
