/*
 * Colours the booking-type buttons on this form from the shared booking-type table in
 * ITSDatabase.ds_BookingType. Both methods work on a copy of that DataSet, read its first table
 * row by row, skip excluded booking numbers and turn each non-empty bktp_colour hex value into a
 * Color. SetBookingTypeColours fills a fixed-size array and writes it into nine controls and their
 * paired fields, plus up to five more fields. InitBackgroundColor builds a list, finds twelve
 * buttons by name and leaves uncoloured ones transparent. If the DataSet has no tables, neither
 * method changes anything, and exceptions go to AppShared.SetErrorLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void SetBookingTypeColours()
        {
            try
            {
                global::System.Data.DataSet dataSet = new global::System.Data.DataSet();
                // Copy duplicates structure and data, so reading here does not touch the shared
                // DataSet.
                dataSet = global::TelsaRio.ITSDatabase.ds_BookingType.Copy();
                if (dataSet.Tables.Count > 0)
                {
                    global::System.Drawing.Color[] colours;
                    // Counts rows for booking types 30, 40 and 41 so the array can be sized to the
                    // rows that remain.
                    int skippedCount = 0;
                    for (int row = 0; row < dataSet.Tables[0].Rows.Count; row++)
                    {
                        string bookingTypeNumber = global::TelsaRio.AppShared.SafeString(dataSet.Tables[0].Rows[row]["bktp_number"]);
                        if (bookingTypeNumber == "30" || bookingTypeNumber == "40" || bookingTypeNumber == "41")
                        {
                            skippedCount += 1;
                        }
                    }
                    // Sizes the array from row counts. For example, 14 rows with three of them
                    // numbered 30, 40 or 41 gives 11 slots.
                    colours = new global::System.Drawing.Color[dataSet.Tables[0].Rows.Count - skippedCount];
                    int colourIndex = 0;
                    for (int row = 0; row < dataSet.Tables[0].Rows.Count; row++)
                    {
                        string bookingTypeNumber = global::TelsaRio.AppShared.SafeString(dataSet.Tables[0].Rows[row]["bktp_number"]);
                        // Uses the same exclusions as the counting loop, so colourIndex cannot
                        // pass the array length.
                        if (bookingTypeNumber != "30")
                        {
                            if (bookingTypeNumber != "40" && bookingTypeNumber != "41")
                            {
                                string text = global::TelsaRio.AppShared.SafeString(dataSet.Tables[0].Rows[row]["bktp_colour"]);
                                // A kept row with an empty colour is not added and does not
                                // advance colourIndex, so the array slot at the end keeps the
                                // default Color.
                                if (!string.IsNullOrEmpty(text))
                                {
                                    global::System.Drawing.ColorConverter colorConverter = new global::System.Drawing.ColorConverter();
                                    // Adds a leading "#" to the stored hex text, so "FF0000"
                                    // becomes red. A value that cannot be parsed throws, and the
                                    // outer catch stops the whole method.
                                    global::System.Drawing.Color color = (global::System.Drawing.Color)colorConverter.ConvertFromString("#" + text);
                                    colours[colourIndex] = color;
                                    colourIndex += 1;
                                }
                            }
                        }
                    }
                    if (colours.Length == 0 || colours != null)
                    {
                        // Each line sets the control's BackColor and copies the same colour into
                        // its paired field. Indexes 0 to 8 need at least nine colours. With fewer,
                        // the failing index throws into the catch, and only the earlier
                        // assignments stay in place.
                        this.cdff7a14c0fcf6948ff85f906b44d4510 = (this.c15bf62bdff6832a4c993516d0de7cb8c.BackColor = colours[0]);
                        this.c1b0e209f0eb61c83c798f5181bf7dc9f = (this.c9d949abfa78d754e78b6909a4ff6f34b.BackColor = colours[1]);
                        this.cf283b7ec773ed3d850d61735051d0749 = (this.c12a151e6b022e402db68d7cda1a17720.BackColor = colours[2]);
                        this.cf59daa1faa29932a0c720eb910496943 = (this.c0d19cd330ef018172b6d6c79e1a030af.BackColor = colours[3]);
                        this.c7cd27edb90e1c9f574d5adb0ba4d4c80 = (this.c3565f757b9493cde5d351fcabd42088e.BackColor = colours[4]);
                        this.cfbba064b0d81611908f3992523c9e672 = (this.c8b0e0a1a4971f284dc309a861a8ba22a.BackColor = colours[5]);
                        this.ce1bcb6764909b58709ddf245e50a2c84 = (this.c39fb996823ed92a25c66e1f68050598a.BackColor = colours[6]);
                        this.cda3309576f09e3a9b3325e9324790546 = (this.c69484b63bf3a2cb76acfbeb3081eb9cd.BackColor = colours[7]);
                        this.cfe06a2589a7d21fc80f771860b19c372 = (this.c92bb4e161605245b12a20c22161af66b.BackColor = colours[8]);
                        // Colours from index 9 on go only into fields and are stored only if
                        // present. Fields with no matching colour keep their previous values.
                        if (colours.Length >= 10)
                        {
                            this.c3b06e7792472dfe912267fb462e4eb14 = colours[9];
                        }
                        if (colours.Length >= 11)
                        {
                            this.c9069c946cc9c4607a2d623928a249ed7 = colours[10];
                        }
                        if (colours.Length >= 12)
                        {
                            this.cc8225104055631caccacbf92fe88dd24 = colours[11];
                        }
                        if (colours.Length >= 13)
                        {
                            this.c6a48b93385e5efae52efbfe82df70d9e = colours[12];
                        }
                        if (colours.Length >= 14)
                        {
                            this.c06b0f61a222c97287990e05e5f768e9c = colours[13];
                        }
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                // Errors from reading the table, parsing a colour or indexing the array are all
                // logged here.
                global::TelsaRio.AppShared.SetErrorLog("Failed to get logo. " + ex.ToString());
            }
        }
        private void InitBackgroundColor()
        {
            try
            {
                // Returns early when no table is loaded, so the buttons keep their current
                // colours.
                global::System.Data.DataSet dataSet = global::TelsaRio.ITSDatabase.ds_BookingType.Copy();
                if (dataSet.Tables.Count == 0)
                {
                    return;
                }
                global::System.Data.DataTable dataTable = dataSet.Tables[0];
                global::System.Collections.Generic.List<global::System.Drawing.Color> colours = new global::System.Collections.Generic.List<global::System.Drawing.Color>();
                // Rows whose bktp_number matches any entry here get no colour. This keeps the list
                // aligned with the buttons, as 30, 40 and 41 are in the first method.
                global::System.Collections.Generic.HashSet<string> excludedTypes = new global::System.Collections.Generic.HashSet<string>();
                excludedTypes.Add("EXCLUDED_BOOKING_TYPE_1");
                excludedTypes.Add("30");
                excludedTypes.Add("40");
                excludedTypes.Add("41");
                excludedTypes.Add("EXCLUDED_BOOKING_TYPE_2");
                excludedTypes.Add("EXCLUDED_BOOKING_TYPE_3");
                excludedTypes.Add("EXCLUDED_BOOKING_TYPE_4");
                excludedTypes.Add("EXCLUDED_BOOKING_TYPE_5");
                excludedTypes.Add("EXCLUDED_BOOKING_TYPE_6");
                excludedTypes.Add("EXCLUDED_BOOKING_TYPE_7");
                excludedTypes.Add("EXCLUDED_BOOKING_TYPE_8");
                excludedTypes.Add("EXCLUDED_BOOKING_TYPE_9");
                excludedTypes.Add("EXCLUDED_BOOKING_TYPE_10");
                // Reads rows in table order, so the order of the list follows the table.
                using (global::System.Collections.Generic.IEnumerator<global::System.Data.DataRow> enumerator = dataTable.Rows.Cast<global::System.Data.DataRow>().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        global::System.Data.DataRow current = enumerator.Current;
                        string text = global::TelsaRio.AppShared.SafeString(current["bktp_number"]);
                        if (!excludedTypes.Contains(text))
                        {
                            string text2 = global::TelsaRio.AppShared.SafeString(current["bktp_colour"]);
                            if (!string.IsNullOrEmpty(text2))
                            {
                                try
                                {
                                    // ColorTranslator.FromHtml parses the "#"-prefixed hex. The
                                    // inner catch drops only a bad value, so every later colour
                                    // moves up one button.
                                    global::System.Drawing.Color item = global::System.Drawing.ColorTranslator.FromHtml("#" + text2);
                                    colours.Add(item);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                // Matches the twelve names below. These include the nine controls the first method
                // colours by field.
                int buttonCount = 12;
                string[] buttonNames = new string[]
                {
                    "c15bf62bdff6832a4c993516d0de7cb8c",
                    "c9d949abfa78d754e78b6909a4ff6f34b",
                    "c12a151e6b022e402db68d7cda1a17720",
                    "c0d19cd330ef018172b6d6c79e1a030af",
                    "c3565f757b9493cde5d351fcabd42088e",
                    "c8b0e0a1a4971f284dc309a861a8ba22a",
                    "c39fb996823ed92a25c66e1f68050598a",
                    "c69484b63bf3a2cb76acfbeb3081eb9cd",
                    "c92bb4e161605245b12a20c22161af66b",
                    "c989ec73d687ec8fc13af1b374c42bc63",
                    "c2456d0f7933c4db1705852e3c08d2df7",
                    "c06c66a3033defa4a02e3d3101b4b6cac"
                };
                for (int i = 0; i < buttonCount; i += 1)
                {
                    // Controls.Find with false searches only direct children of the form.
                    // FirstOrDefault gives null when no control has that name.
                    global::System.Windows.Forms.Control control = global::System.Linq.Enumerable.FirstOrDefault<global::System.Windows.Forms.Control>(this.Controls.Find(buttonNames[i], false));
                    // Missing controls and controls that are not Buttons are skipped, and their
                    // colour index is left unused.
                    if (control != null && control is global::System.Windows.Forms.Button)
                    {
                        // Buttons without a matching colour become transparent. For example, with
                        // 10 colours, buttons 0 to 9 are coloured and buttons 10 and 11 are
                        // transparent.
                        if (i < colours.Count && i < 15)
                        {
                            control.BackColor = colours[i];
                        }
                        else
                        {
                            control.BackColor = global::System.Drawing.Color.Transparent;
                        }
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                // Catches failures outside the per-colour parse, such as a missing column or a
                // null shared DataSet.
                global::TelsaRio.AppShared.SetErrorLog("ITSBooking, initBackgroundColor, " + ex.ToString());
            }
        }
    }
}
