/*
 * Keeps the seat counters in step with seat-button clicks and fills two marquee controls from
 * marquee tables. SetSeatCount reads two digits from a button's name to choose a counter label,
 * and BindButtonLabels raises or lowers that label depending on the button's current back color.
 * GenerateITSMarqueeXML fills the second marquee's text and heading tag. GenerateCompanyMarqueeXML
 * first copies that control's colors and font as defaults, then overrides them from a row matched
 * to the current route and date. Every method catches its own exceptions and writes them to the
 * error log, so failures never propagate to the caller.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Helper Methods

        /// <summary>
        /// Routes a seat button to one of six label sets using the characters at index 8 and index
        /// 15 of its name. For example, '1' at index 8 and '2' at index 15 selects the last branch.
        /// Any other character pair matches no branch and leaves the counters unchanged.
        /// </summary>
        private void SetSeatCount(Button button)
        {
            // Declared before the try so the catch block can put the name in the log entry.
            string buttonName = "";
            try
            {
                buttonName = button.Name.ToString();
                // A name shorter than 16 characters makes Substring throw here or on the next
                // line, and the catch only logs it.
                string firstPart = buttonName.Substring(8, 1);
                string secondPart = buttonName.Substring(15, 1);

                if (firstPart == "0")
                {
                    if (secondPart == "0")
                        BindButtonLabels(button, cb13abf58215fa60393cd4c297ca23aa3, c3d010095c7369c24dfbb0c1d19fdd0ee, c886f00ed8bd72b0044fad0ba8cef849b);
                    else if (secondPart == "1")
                        BindButtonLabels(button, c8f1699a5377fcf86e9637998101ef4df, c3d010095c7369c24dfbb0c1d19fdd0ee, c684c50b5796039b57cda93f9c2dbad77);
                    else if (secondPart == "2")
                        BindButtonLabels(button, cdc9bf561b2ea3a761554e54961c0b85a, c3d010095c7369c24dfbb0c1d19fdd0ee, c97305c24bc034428b12ec2e3ec055fe9);
                }
                else if (firstPart == "1")
                {
                    if (secondPart == "0")
                        BindButtonLabels(button, cd80c1f0ad171156d1ffbc816ae75be8b, c3d010095c7369c24dfbb0c1d19fdd0ee, cfd37a142f914ce5e13e843f9293e6275);
                    else if (secondPart == "1")
                        BindButtonLabels(button, cf03a209e53eeb16c906f0a29355ecde7, c3d010095c7369c24dfbb0c1d19fdd0ee, c633dc173cfe8716ef6406bb2fb7ed290);
                    else if (secondPart == "2")
                        BindButtonLabels(button, c5f388bfbbcb0c2edfe78a65ee38a7a49, c3d010095c7369c24dfbb0c1d19fdd0ee, ce87f1e114c80737769d9dc3fd3d219e0);
                }
            }
            catch (Exception ex)
            {
                // Records the route ids, selected cities, arrangement id and button text so a bad
                // button name can be traced back to its screen state.
                string strError = "Name: SetSeatCountBus, Button Name:" + buttonName.ToString() +
                                  ", ProcessName: SetSeatCountBus, RouteID: " + AppShared.SafeString(c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID) +
                                  ", RouteTimeID: " + AppShared.SafeString(c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID) +
                                  ", From City: " + AppShared.SafeString(cmbFromCity.SelectedValue) +
                                  ", To City: " + AppShared.SafeString(cmbToCity.SelectedValue) +
                                  ", ArrayID: " + c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID.ToString() +
                                  ", ButtonText: " + button.Text.ToString() +
                                  ", ErrMsg: " + ex.ToString();
                AppShared.SetErrorLog(strError);
            }
        }

        /// <summary>
        /// Adds one to or takes one from the integer shown in availableLabel. The direction comes
        /// from the button's back color, which is read as it stands when this runs.
        /// </summary>
        private void BindButtonLabels(Button button, Label availableLabel, Label labelSecond, TextBox textBox)
        {
            try
            {
                // The trimmed label text is parsed so that padding around the number does not
                // break the count.
                int counter = AppShared.ConvertToInt32(availableLabel.Text.Trim());
                // A button already showing either of these two colors counts as selected, so this
                // click releases it.
                if ((button.BackColor == ce9cce097917ad3ddd47a4f865ebe2437) || (button.BackColor == c06b0f61a222c97287990e05e5f768e9c))
                {
                    // Deselect button
                    if (availableLabel.Text != "0")
                        counter -= 1;
                    // The guard compares the raw text, so "0" stays "0" and the count does not
                    // drop below zero. For example, "3" becomes "2".
                    availableLabel.Text = counter.ToString();
                }
                else
                {
                    // Select button
                    counter = AppShared.ConvertToInt32(availableLabel.Text.Trim());
                    // Selecting has no upper bound. For example, "4" becomes "5".
                    counter += 1;
                    availableLabel.Text = counter.ToString("0");
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("SetSeatCountBus -->" + ex.ToString());
            }
        }
        #endregion

        #region Marquee XML Generation

        /// <summary>
        /// Sets the company marquee text, colors, font size and AutoSize. A route- and
        /// date-specific row is preferred, and the first table row serves as a generic fallback.
        /// </summary>
        public void GenerateCompanyMarqueeXML()
        {
            try
            {
                string Marq_Val = "Welcome to " + AppShared.CompanyName.ToUpper();
                string bgColor = "";
                string fontColor = "";
                int fontLength = 8;

                DataSet ds = new DataSet();
                // Loads the decrypted file unless the in-memory flag is set, in which case it
                // works on a copy so the shared dataset is not altered.
                if (!AppShared.XmlSourceMemory)
                    ds = AppShared.Decrypt_ReadXml("COMPMARQUEE.XML");
                else
                    ds = ITSDatabase.ds_CompMarquee.Copy();

                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The first row's text is used whenever no route-specific row is found
                        // below.
                        Marq_Val = AppShared.SafeString(ds.Tables[0].Rows[0]["MARQUEE"]);
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            if (ds.Tables[0].Columns.Contains("ID"))
                            {
                                // Filtering works on a copy, and the table's ID column marks it as
                                // one that holds per-route rows.
                                DataTable dt = ds.Tables[0].Copy();
                                dt.DefaultView.RowFilter = "RT_RouteTimeID = " + c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID +
                                    " AND RM_RouteID = " + c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID +
                                    " AND DD_DepDate = '" + DtpDateTime.Value.ToString("dd-MMM-yyyy") +
                                    "' AND DOJ = '" + DtpDateTime.Value.ToString("dd-MMM-yyyy") + "'";
                                // ToTable materializes the filtered view, because Rows on the
                                // source table ignore a DefaultView filter.
                                dt = dt.DefaultView.ToTable();

                                // With no row for this exact route time, it falls back to the
                                // route-wide row marked ID = 0 on the same route and date.
                                if (dt.Rows.Count == 0)
                                {
                                    // Re-copies the full table, since dt now holds only the empty
                                    // filtered result.
                                    dt = ds.Tables[0].Copy();
                                    dt.DefaultView.RowFilter = "ID = 0 AND RM_RouteID = " + c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID +
                                        " AND DD_DepDate = '" + DtpDateTime.Value.ToString("dd-MMM-yyyy") +
                                        "' AND DOJ = '" + DtpDateTime.Value.ToString("dd-MMM-yyyy") + "'";
                                    dt = dt.DefaultView.ToTable();
                                }

                                // Styling is reset to the other marquee's look before each match,
                                // so custom colors from an earlier route do not carry over.
                                caef309714a792b6c63761bd47ec857b5 = false;
                                c04952767d4d4740e49230ff72036958e.BackColor = c553578cf33bb29cff9da21b4532c17ac.BackColor;
                                c04952767d4d4740e49230ff72036958e.ForeColor = c553578cf33bb29cff9da21b4532c17ac.ForeColor;
                                c04952767d4d4740e49230ff72036958e.Font = c553578cf33bb29cff9da21b4532c17ac.Font;

                                if (dt.Rows.Count > 0)
                                {
                                    Marq_Val = AppShared.SafeString(dt.Rows[0]["MARQUEE"]);
                                    bgColor = AppShared.SafeString(dt.Rows[0]["BG_COLOR"]);
                                    fontColor = AppShared.SafeString(dt.Rows[0]["FONT_COLOR"]);
                                    fontLength = AppShared.ConvertToInt32(dt.Rows[0]["FONT_LENGTH"]);

                                    // Custom colors apply only when both values are present. These
                                    // values also turn on AutoSize below.
                                    if (!string.IsNullOrEmpty(bgColor) && !string.IsNullOrEmpty(fontColor))
                                    {
                                        caef309714a792b6c63761bd47ec857b5 = true;
                                        // ColorTranslator.FromHtml accepts hex or named colors. An
                                        // unparsable value throws and lands in the catch with the
                                        // default text.
                                        c04952767d4d4740e49230ff72036958e.BackColor = ColorTranslator.FromHtml(bgColor);
                                        c04952767d4d4740e49230ff72036958e.ForeColor = ColorTranslator.FromHtml(fontColor);
                                    }

                                    // A zero or non-numeric FONT_LENGTH keeps the inherited font
                                    // size.
                                    if (fontLength > 0)
                                        c04952767d4d4740e49230ff72036958e.Font = new Font(c04952767d4d4740e49230ff72036958e.Font.FontFamily, fontLength);
                                }
                            }
                        }
                    }
                }

                // Removes every "DATE" and "<U>" substring. The match is case-sensitive, and the
                // text is then trimmed and indented with four spaces.
                Marq_Val = Marq_Val.Replace("DATE", "");
                c04952767d4d4740e49230ff72036958e.AutoSize = caef309714a792b6c63761bd47ec857b5;
                Marq_Val = Marq_Val.Replace("<U>", "");
                c04952767d4d4740e49230ff72036958e.Text = "    " + Marq_Val.Trim();
            }
            catch (Exception ex)
            {
                // Only the text is reset here, so any colors or font already applied stay in
                // place.
                c04952767d4d4740e49230ff72036958e.Text = "Welcome to " + AppShared.CompanyName.ToUpper();
                AppShared.SetErrorLog("GenerateCompanyMarqueeXML -->" + ex.ToString());
            }
        }

        /// <summary>
        /// Sets the text of the marquee whose colors and font the company marquee uses as its
        /// defaults. The optional HEADING value is kept in its Tag.
        /// </summary>
        public void GenerateITSMarqueeXML()
        {
            String strITSMarqCaption = "";
            try
            {
                string Marq_Val = "Welcome to Sample Coach Lines Contact: 000-0000000";
                DataSet ds = new DataSet();
                if (!AppShared.XmlSourceMemory)
                    ds = AppShared.Decrypt_ReadXml("ITS_MARQUEE.XML");
                else
                    ds = ITSDatabase.ds_ITSMarquee.Copy();

                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Takes the first column of the first row, whatever its name.
                        Marq_Val = AppShared.SafeString(ds.Tables[0].Rows[0][0]);

                        if (ds.Tables[0].Columns.Contains("HEADING"))
                        {
                            strITSMarqCaption = ds.Tables[0].Rows[0]["HEADING"].ToString();
                        }
                    }
                }

                Marq_Val = Marq_Val.Replace("DATE", "");
                Marq_Val = Marq_Val.Replace("<U>", "");

                c553578cf33bb29cff9da21b4532c17ac.Text = Marq_Val.Trim();
                // Tag gets an empty string when the table has no HEADING column or no rows.
                c553578cf33bb29cff9da21b4532c17ac.Tag = strITSMarqCaption.ToString();
            }
            catch (Exception ex)
            {
                c553578cf33bb29cff9da21b4532c17ac.Text = "Welcome to Sample Coach Lines Contact: 000-0000000";
                // Keeps any heading read before the failure, or an empty string otherwise.
                c553578cf33bb29cff9da21b4532c17ac.Tag = strITSMarqCaption.ToString();
                AppShared.SetErrorLog("GenerateITSMarqueeXML --> " + ex.ToString());
            }
        }
        #endregion
    }
}
