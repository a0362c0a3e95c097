/*
 * Fills the coach header area of the booking form from the form's dtTripInfo table and a
 * seat-booking DataTable passed in by the caller. LoadCoachInfo first resets button tags and the
 * offboard label, and it may return early based on the route-time combo text. It then sets the
 * coach link text, writes the coach number, bus ID and schedule flag into
 * T_SEAT_BOOKING__IA__Front, and builds a message line from fields of one booking row. Finally it
 * builds a note table from the booking rows, binds it to grvCoachList, sizes the header panel to
 * fit and keeps a copy of that table on T_SEAT_BOOKING__IA__Front. Exceptions in the main block
 * are logged with route and journey details and are not rethrown.
 */
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Expects T_SEAT_BOOKING to contain every column read below. A missing column throws
        /// inside the try block, which leaves the controls partly updated and only writes an error
        /// log entry.
        /// </summary>
        private void LoadCoachInfo(DataTable T_SEAT_BOOKING)
        {
            // Both button tags are reset before any check, so they no longer hold values from a
            // previous coach even when the method returns early.
            btnTicketNo.Tag = A.StringPool.Get(127);
            btnEvrName.Tag = A.StringPool.Get(127);

            lbl_OffboardExtend.Visible = A.NumberPool.Int(102650) != 0;
            lbl_OffboardExtend.Tag = "";
            // This return happens before the try block. The tags and offboard label have already
            // been reset, but lblMsg, linkPh1 and grvCoachList keep whatever they showed before.
            if (cmb_RouteTimeCount.Text.Contains(A.StringPool.Get(171206))) { return; }

            lblMsg.Text = A.StringPool.Get(175635);
            lblMsg.TextAlign = (ContentAlignment)A.NumberPool.Int(102654);

            try
            {
                linkPh1.Font = new Font(A.StringPool.Get(9606), A.NumberPool.Float(102658), (FontStyle)A.NumberPool.Int(102662));
                // This default coach number is compared again near the end to decide
                // btnAutoSchedule's visibility. If no booking row overwrites it, that comparison
                // is true.
                T_SEAT_BOOKING__IA__Front.CoachNo = A.StringPool.Get(157490);

                linkPh1.Text = T_SEAT_BOOKING__IA__Front.CoachNo;
                // The default coach number passes through AppShared.SafeString, then a
                // replacement, then SafeString again, so the link shows the normalized text until
                // a booking row supplies the real number.
                linkPh1.Text = AppShared.SafeString(linkPh1.Text);
                linkPh1.Text = linkPh1.Text.Replace(A.StringPool.Get(27458), A.StringPool.Get(4354));
                linkPh1.Text = AppShared.SafeString(linkPh1.Text);
                linkPh1.Tag = "";

                var onboardNote = "";
                // Trip details are read only when dtTripInfo has more rows than the pooled
                // threshold and contains the onboard-note column. Otherwise onboardNote stays
                // empty and linkPh1.Tag stays "".
                if (dtTripInfo.Rows.Count > A.NumberPool.Int(102666))
                {
                    var dr = dtTripInfo.Rows[A.NumberPool.Int(102670)];
                    if (dtTripInfo.Columns.Contains(A.StringPool.Get(175676)))
                    {
                        onboardNote = AppShared.SafeString(dr[A.StringPool.Get(175676)]);
                        // The tag becomes one string of ten trip-row fields joined by the same
                        // separator used in the error log. The onboard-note field comes last, with
                        // no trailing separator, so code that reads the tag can split it on that
                        // separator.
                        linkPh1.Tag =
                            AppShared.SafeString(dr[A.StringPool.Get(25333)]) +
                            A.StringPool.Get(32138) +
                            AppShared.SafeString(dr[A.StringPool.Get(175691)]) +
                            A.StringPool.Get(32138) +
                            AppShared.SafeString(dr[A.StringPool.Get(175710)]) +
                            A.StringPool.Get(32138);

                        linkPh1.Tag += AppShared.SafeString(dr[A.StringPool.Get(175733)]) +
                                       A.StringPool.Get(32138) +
                                       AppShared.SafeString(dr[A.StringPool.Get(175758)]) +
                                       A.StringPool.Get(32138) +
                                       AppShared.SafeString(dr[A.StringPool.Get(175767)]) +
                                       A.StringPool.Get(32138);

                        linkPh1.Tag += AppShared.SafeString(dr[A.StringPool.Get(175784)]) +
                                       A.StringPool.Get(32138) +
                                       AppShared.SafeString(dr[A.StringPool.Get(175803)]) +
                                       A.StringPool.Get(32138) +
                                       AppShared.SafeString(dr[A.StringPool.Get(175814)]) +
                                       A.StringPool.Get(32138);

                        linkPh1.Tag += AppShared.SafeString(dr[A.StringPool.Get(175831)]) +
                                       A.StringPool.Get(32138) +
                                       AppShared.SafeString(dr[A.StringPool.Get(175676)]);
                    }
                }

                // This default for BusSchedule stands whenever T_SEAT_BOOKING has too few rows for
                // the block below to run.
                T_SEAT_BOOKING__IA__Front.BusSchedule = A.NumberPool.Int(102786) != 0;

                var txt = "";
                // Kiểm tra T_SEAT_BOOKING
                if (T_SEAT_BOOKING.Rows.Count > A.NumberPool.Int(102790))
                {
                    // The coach number is upper-cased here. The later equality check against the
                    // default string therefore compares the upper-cased value.
                    T_SEAT_BOOKING__IA__Front.CoachNo = AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102794)][A.StringPool.Get(14588)]).ToUpper();

                    if (T_SEAT_BOOKING.Columns.Contains(A.StringPool.Get(14605)))
                    {
                        // BM_BusID is set only when the column exists. Otherwise it keeps whatever
                        // value an earlier call left in T_SEAT_BOOKING__IA__Front.
                        T_SEAT_BOOKING__IA__Front.BM_BusID = AppShared.ConvertToInt32(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102798)][A.StringPool.Get(14605)]);
                    }

                    T_SEAT_BOOKING__IA__Front.BusSchedule = AppShared.ConvertToBoolean(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102802)][A.StringPool.Get(175848)]);
                    // The link text is replaced by the raw coach number, so the replacement
                    // applied to the default text above does not run on it.
                    linkPh1.Text = T_SEAT_BOOKING__IA__Front.CoachNo;

                    if (AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102806)][A.StringPool.Get(14622)]) != "")
                        txt = A.StringPool.Get(175879) + AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102810)][A.StringPool.Get(14622)]);
                    if (AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102814)][A.StringPool.Get(14643)]) != "")
                        if (txt != "") txt += A.StringPool.Get(175906) + AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102818)][A.StringPool.Get(14643)]);
                        else txt += A.StringPool.Get(175879) + AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102822)][A.StringPool.Get(14643)]);
                    if (AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102826)][A.StringPool.Get(14664)]) != "")
                        if (txt != "") txt += A.StringPool.Get(175917) + AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102830)][A.StringPool.Get(14664)]);
                        else txt += A.StringPool.Get(175934) + AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102834)][A.StringPool.Get(14664)]);
                    if (AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102838)][A.StringPool.Get(175949)]) != "")
                        if (txt != "") txt += A.StringPool.Get(175972) + AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102842)][A.StringPool.Get(175949)]);
                        else txt += A.StringPool.Get(176003) + AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102846)][A.StringPool.Get(175949)]);
                    if (AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102850)][A.StringPool.Get(14685)]) != "")
                        txt += A.StringPool.Get(176032) + AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102854)][A.StringPool.Get(14685)]);
                    if (AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102858)][A.StringPool.Get(14710)]) != "")
                        if (txt != "") txt += A.StringPool.Get(176067) + AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102862)][A.StringPool.Get(14710)]);
                        else txt += A.StringPool.Get(176104) + AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102866)][A.StringPool.Get(14710)]);

                    btnTicketNo.Tag = AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102870)][A.StringPool.Get(46809)]);

                    // With BusSchedule true, the button follows the user's GA_AutoBusSchedule
                    // right. With it false, a pooled flag decides.
                    btnAutoSchedule.Visible = T_SEAT_BOOKING__IA__Front.BusSchedule ? AppShared.UserRightsGA.GA_AutoBusSchedule
                                                          : A.NumberPool.Int(102874) != 0;
                    lbl_OffboardExtend.Visible = A.NumberPool.Int(102878) != 0;

                    // A non-empty value in this column is kept in lbl_OffboardExtend.Tag, and the
                    // label's visibility and enabled state come from pooled flags. An empty value
                    // clears the tag.
                    if (AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102882)][A.StringPool.Get(176139)]) != "")
                    {
                        lbl_OffboardExtend.Tag = AppShared.SafeString(T_SEAT_BOOKING.Rows[A.NumberPool.Int(102886)][A.StringPool.Get(176139)]);
                        lbl_OffboardExtend.Visible = A.NumberPool.Int(102890) != 0;
                        lbl_OffboardExtend.Enabled = A.NumberPool.Int(102894) != 0;
                    }
                    else
                    {
                        lbl_OffboardExtend.Visible = A.NumberPool.Int(102898) != 0;
                        lbl_OffboardExtend.Tag = "";
                    }

                    // Both branches set the same text. They differ only in the pooled visibility
                    // flag chosen by the Bus_Schedule right.
                    if (AppShared.UserRightsGA.Bus_Schedule)
                    {
                        lnkIA_CoachList.Text = A.StringPool.Get(15427);
                        lnkIA_CoachList.Visible = A.NumberPool.Int(102902) != 0;
                    }
                    else
                    {
                        lnkIA_CoachList.Visible = A.NumberPool.Int(102906) != 0;
                        lnkIA_CoachList.Text = A.StringPool.Get(15427);
                    }
                }

                // lblMsg keeps the text set before the try block unless at least one message field
                // was non-empty.
                if (txt != "")
                {
                    lblMsg.Text = txt;
                }
                // The pooled visibility value overrides the one chosen above when the coach number
                // is still the default.
                if (T_SEAT_BOOKING__IA__Front.CoachNo == A.StringPool.Get(157490))
                {
                    btnAutoSchedule.Visible = A.NumberPool.Int(102910) != 0;
                }

                linkPh1.Text += string.IsNullOrEmpty(onboardNote) ? "" : A.StringPool.Get(176164) + onboardNote;
                // maxWidth records the link width after the onboard note has been appended and
                // before the layout values below are applied.
                maxWidth = linkPh1.Width;

                // Chuẩn hóa kích thước
                linkPh1.Location = new System.Drawing.Point(A.NumberPool.Int(102914), A.NumberPool.Int(102918));
                panelIA_Header.Size = new System.Drawing.Size(A.NumberPool.Int(102922), A.NumberPool.Int(102926));
                grvCoachList.Size = new System.Drawing.Size(A.NumberPool.Int(102930), A.NumberPool.Int(102934));

                // Each call creates a new table, so the grid and the copy below never mix rows
                // from an earlier coach. Column 0 holds a row number, column 1 the note text and
                // column 2 the route-time ID.
                IA_PD_Row_PhoneList = new DataTable();
                IA_PD_Row_PhoneList.Columns.Add(A.StringPool.Get(26518), typeof(int));
                IA_PD_Row_PhoneList.Columns.Add(A.StringPool.Get(176171), typeof(string));
                IA_PD_Row_PhoneList.Columns.Add(A.StringPool.Get(176190), typeof(string));

                var notes = "";
                // The start index and step both come from the pool, so which booking rows are
                // scanned depends on those values and not only on the row count.
                for (var i = A.NumberPool.Int(102938); i < T_SEAT_BOOKING.Rows.Count; i += A.NumberPool.Int(102954))
                {
                    notes = "";
                    // RouteTimeID
                    var RT_RouteTimeID1 = "";
                    // RT_RouteTimeID1 is filled only from this column. Rows without it store an
                    // empty ID in the note table.
                    if (AppShared.SafeString(T_SEAT_BOOKING.Rows[i][A.StringPool.Get(14398)]) != "")
                    {
                        RT_RouteTimeID1 = AppShared.SafeString(T_SEAT_BOOKING.Rows[i][A.StringPool.Get(14398)]);
                        notes += A.StringPool.Get(176199)
                               + AppShared.SafeString(T_SEAT_BOOKING.Rows[i][A.StringPool.Get(14398)]);
                    }

                    // When this second field is empty, notes is cleared, which discards the
                    // route-time text just added. A row then gets a note only if its third field
                    // is non-empty.
                    if (AppShared.SafeString(T_SEAT_BOOKING.Rows[i][A.StringPool.Get(176206)]) != "")
                    {
                        if (notes != "")
                            notes += A.StringPool.Get(176233) + AppShared.SafeString(T_SEAT_BOOKING.Rows[i][A.StringPool.Get(176206)]);
                        else
                            notes += AppShared.SafeString(T_SEAT_BOOKING.Rows[i][A.StringPool.Get(176206)]);
                    }
                    else
                    {
                        notes = "";
                    }


                    // With earlier text the third field is appended after one prefix; with none it
                    // gets a different leading prefix. For example, an empty second field followed
                    // by a non-empty third field yields the leading-prefix form alone.
                    if (AppShared.SafeString(T_SEAT_BOOKING.Rows[i][A.StringPool.Get(14523)]) != "")
                    {
                        if (notes != "")
                            notes += A.StringPool.Get(176240) + AppShared.SafeString(T_SEAT_BOOKING.Rows[i][A.StringPool.Get(14523)]);
                        else
                            notes += A.StringPool.Get(176263) + AppShared.SafeString(T_SEAT_BOOKING.Rows[i][A.StringPool.Get(14523)]);
                    }

                    if (notes != "")
                    {
                        var newRow = IA_PD_Row_PhoneList.NewRow();
                        // The stored number is the loop index plus a pooled offset, not a position
                        // in IA_PD_Row_PhoneList. Skipped rows therefore leave gaps in the
                        // numbering.
                        newRow[A.StringPool.Get(26518)] = i + A.NumberPool.Int(102942);
                        newRow[A.StringPool.Get(176171)] = notes;
                        newRow[A.StringPool.Get(176190)] = RT_RouteTimeID1;

                        IA_PD_Row_PhoneList.Rows.Add(newRow);

                        // The grid grows by a fixed pooled step for each added note row, except at
                        // the single index compared here. This keeps the panel height computed
                        // after the loop in step with the number of rows shown.
                        if (i != (T_SEAT_BOOKING.Rows.Count - A.NumberPool.Int(102946)))
                            grvCoachList.Height += A.NumberPool.Int(102950);
                    }

                }

                // The panel height is recomputed from the message label and the grown grid,
                // overriding the size set before the loop.
                panelIA_Header.Height = lblMsg.Height + grvCoachList.Height + A.NumberPool.Int(102958);
                grvCoachList.BorderStyle = (BorderStyle)A.NumberPool.Int(102962);
                grvCoachList.ReadOnly = A.NumberPool.Int(102966) != 0;
                grvCoachList.RowHeadersVisible = A.NumberPool.Int(102970) != 0;
                grvCoachList.AllowUserToAddRows = A.NumberPool.Int(102974) != 0;
                grvCoachList.AllowUserToDeleteRows = A.NumberPool.Int(102978) != 0;
                grvCoachList.AllowUserToOrderColumns = A.NumberPool.Int(102982) != 0;
                grvCoachList.AllowUserToResizeColumns = A.NumberPool.Int(102986) != 0;
                grvCoachList.AllowUserToResizeRows = A.NumberPool.Int(102990) != 0;
                grvCoachList.DefaultCellStyle.SelectionBackColor = AppShared.SearchBackColor;
                grvCoachList.Font = new Font(A.StringPool.Get(8975), A.NumberPool.Float(102994), (FontStyle)A.NumberPool.Int(102998));
                grvCoachList.ColumnHeadersDefaultCellStyle.Font = new Font(A.StringPool.Get(8975), A.NumberPool.Float(103002), (FontStyle)A.NumberPool.Int(103006));
                grvCoachList.ColumnHeadersDefaultCellStyle.Alignment = (DataGridViewContentAlignment)A.NumberPool.Int(103010);

                // Clone lại data
                T_SEAT_BOOKING__IA__Front.PickupManName_Phone = IA_PD_Row_PhoneList.Copy();

                grvCoachList.DataSource = IA_PD_Row_PhoneList;
                // These indices refer to the grid columns generated from the three table columns.
                grvCoachList.Columns[A.NumberPool.Int(103014)].Visible = A.NumberPool.Int(103018) != 0;
                grvCoachList.Columns[A.NumberPool.Int(103022)].Width = A.NumberPool.Int(103026);
                grvCoachList.Columns[A.NumberPool.Int(103030)].HeaderText = A.StringPool.Get(176280);
                grvCoachList.Columns[A.NumberPool.Int(103034)].Visible = A.NumberPool.Int(103038) != 0;
                // Every column gets the same pooled sort mode.
                foreach (DataGridViewColumn col in grvCoachList.Columns)
                {
                    col.SortMode = (DataGridViewColumnSortMode)A.NumberPool.Int(103042);
                }
            }
            catch (Exception errr)
            {
                // The log entry joins the route-time ID, from and to city IDs and the formatted
                // journey start date with the separator used above, then appends the full
                // exception text. Nothing is rethrown, so the caller cannot tell the load failed.
                var strErr = A.StringPool.Get(176317);
                strErr += T_SEAT_BOOKING__IA__Front.RT_RouteTimeID + A.StringPool.Get(32138);
                strErr += T_SEAT_BOOKING__IA__Front.RTM_FromCityID + A.StringPool.Get(32138);
                strErr += T_SEAT_BOOKING__IA__Front.RTM_ToCityID + A.StringPool.Get(32138);
                strErr += T_SEAT_BOOKING__IA__Front.JM_JourneyStartDate.ToString(A.StringPool.Get(147495)) + A.StringPool.Get(32138);
                strErr += A.StringPool.Get(128979) + errr.ToString();
                AppShared.SetErrorLog(strErr);
            }
        }
    }
}
