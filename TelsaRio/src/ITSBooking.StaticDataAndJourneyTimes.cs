/*
 * Fills and refreshes parts of the booking form from cached tables and per-user data. It pre-fills
 * contact boxes from static data, enables or disables child controls by exact type, sets the
 * journey date picker and selects the matching journey date entry, and sets the starting city. It
 * also shows the current user's collection total and fills the last-booking panel. Selection
 * changes on combo boxes are wrapped in Is_Binding false/true pairs. Shared tables are copied or
 * have their view filter cleared afterwards, so their unfiltered view stays available to other
 * code.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        void SetStaticData()
        {
            // Runs only when the user-rights flag asks for static data. It works on a copy of the
            // shared table, so nothing here changes the cached rows.
            if (AppShared.UserRightsGA.NeedStaticData == true)
            {
                DataTable dt = ITSDatabase.dt_StaticData.Copy();
                if (dt.Rows.Count > 0)
                {
                    // Rows 0 to 4 feed five boxes in order, and each row is guarded by a row-count
                    // check. A box is filled only if it is blank after trimming, so anything
                    // already typed is kept. Rows after the fifth are ignored, and a table with
                    // two rows fills only the first two boxes.
                    if (cd3aa8053f2cda46330376264ca49bf3c.Text.Trim() == "")
                        cd3aa8053f2cda46330376264ca49bf3c.Text = AppShared.SafeString(dt.Rows[0]["Mobile_No"]);
                    if (dt.Rows.Count > 1 && cddd13e2c872c66f2ac38ffde5542ad7f.Text.Trim() == "")
                        cddd13e2c872c66f2ac38ffde5542ad7f.Text = AppShared.SafeString(dt.Rows[1]["Mobile_No"]);
                    if (dt.Rows.Count > 2 && ccb1a625f8dcd87c9d8e770680f792929.Text.Trim() == "")
                        ccb1a625f8dcd87c9d8e770680f792929.Text = AppShared.SafeString(dt.Rows[2]["Mobile_No"]);
                    if (dt.Rows.Count > 3 && c09f37c6e62ada3f1fdf73cbbdbb3308c.Text.Trim() == "")
                        c09f37c6e62ada3f1fdf73cbbdbb3308c.Text = AppShared.SafeString(dt.Rows[3]["Mobile_No"]);
                    if (dt.Rows.Count > 4 && txtEmailAddress.Text.Trim() == "")
                        txtEmailAddress.Text = AppShared.SafeString(dt.Rows[4]["Mobile_No"]);
                }
            }
        }
        /// <summary>
        /// Sets Enabled on the direct children of ctrl only; nested containers are not searched. A
        /// child must match one of ctrlTypes exactly, so a subclass of a listed type is left
        /// unchanged. The inner break stops the check once a match is found.
        /// </summary>
        void SetControlCondition(Control ctrl, bool isEnable, params Type[] ctrlTypes)
        {
            //iterate through the controls in the collection
            foreach (Control c in ctrl.Controls)
            {
                foreach (Type t in ctrlTypes)
                {
                    if (c.GetType() == t)
                    {
                        c.Enabled = isEnable;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Pushes Curdate into the date picker and the journey start date, shows its weekday, and
        /// selects the journey date entry for that day.
        /// </summary>
        void ExecuteSetCurDate(DateTime Curdate)
        {
            try
            {
                DtpDateTime.Value = Curdate;
                c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate = Curdate;
                DtpDateTime.Format = DateTimePickerFormat.Custom;
                DtpDateTime.CustomFormat = "dd-MMM-yyyy";
                int curDay = DtpDateTime.Value.Day;
                int curMonth = DtpDateTime.Value.Month;
                int curYear = DtpDateTime.Value.Year;
                // Rebuilding the date from day, month and year drops any time-of-day part before
                // the weekday is formatted.
                DateTime curDate = new DateTime(curYear, curMonth, curDay);

                // "{0:ddd}" gives the abbreviated weekday name in the current culture, for example
                // "Tue".
                cb89404c5896e78971c3cb107af706516.Text = string.Format("{0:ddd}", curDate);
                DataTable dt = cc45277572883c95b7f755aa18b19b4e0.Copy();
                if (dt.Rows.Count > 0)
                {
                    // The filter goes on the copy's default view, so the source table's view is
                    // untouched. For 5 March 2024 it reads "journey_day=5 and journey_month=3 and
                    // journey_year=2024".
                    DataView dv = dt.DefaultView;
                    dv.RowFilter = "journey_day=" + curDay + " and journey_month=" + curMonth +
                                      " and journey_year=" + curYear;
                }
                // ToTable keeps only the rows that pass the filter. If the copy was empty, no
                // filter was set and the result stays empty, so no selection is made.
                dt = dt.DefaultView.ToTable();
                if (dt.Rows.Count > 0)
                {
                    // Only the first matching row's id is used. Is_Binding is false while the
                    // selection changes and true again right after.
                    Is_Binding = false;
                    cmbJourneyDate.SelectedValue = AppShared.ConvertToInt32(dt.Rows[0]["r_journey_date_time_id"]);
                    Is_Binding = true;
                }
            }
            catch (Exception X)
            {
                // Errors here are shown to the user in a message box rather than logged.
                DialogResult dr = MessageBox.Show(X.Message);
            }
        }

        /// <summary>
        /// Refreshes the date selection, then picks the starting city, sets the report choice and
        /// moves focus to the journey date combo.
        /// </summary>
        void LoadJourneyTimesOnly()
        {
            try
            {
                ExecuteSetCurDate(cf26e84107df2f4860f1ee513f27cd9f8);
                // By default the branch's own city is selected. The true branch selects the first
                // city instead and then resets the flag, so the first-city choice happens once and
                // later calls return to the branch city.
                if (selectFirstFromCity == false)
                {
                    Is_Binding = false;
                    if (dtFromCity.Rows.Count > 0)
                        dtFromCity.DefaultView.RowFilter = "r_city_id =" + AppShared.Branch_CityId;

                    DataTable dt = dtFromCity.DefaultView.ToTable();
                    dtFromCity.DefaultView.RowFilter = "";
                    Is_Binding = true;

                    // The branch city is selected only when it was found. If it was not, the combo
                    // keeps its current value.
                    if (dt.Rows.Count > 0)
                    {
                        Is_Binding = false;
                        cmbFromCity.SelectedValue = AppShared.Branch_CityId;
                        Is_Binding = true;
                    }
                }
                else if (selectFirstFromCity == true)
                {
                    if (dtFromCity.Rows.Count > 0)
                    {
                        Is_Binding = false;
                        cmbFromCity.SelectedValue = AppShared.ConvertToInt32(dtFromCity.Rows[0]["r_city_id"]);
                        Is_Binding = true;
                    }
                    selectFirstFromCity = false;
                }

                // Index 2 selects the third entry of CmbReports.
                CmbReports.SelectedIndex = 2;
                c4dc26bb2750d6f8f689a08dcfef0b30e.Visible = false;
                bool o = cmbJourneyDate.Focus();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSBooking:LoadJourneyTimesOnly:" + ex.ToString());
            }
        }

        /// <summary>
        /// Shows the logged-in user's collection total. The label is hidden and left empty when the
        /// user-rights flag is off.
        /// </summary>
        public void User_Collection()
        {

            try
            {
                c4ae837ac12e0c2cdc98905c0939fa0b1.Text = "";
                c4ae837ac12e0c2cdc98905c0939fa0b1.Visible = AppShared.UserRightsGA.ShowUserCollection == true ? true : false;

                if (AppShared.UserRightsGA.ShowUserCollection == true)
                {
                    DataTable dt_Collection = new DataTable();
                    dt_Collection = ITSDatabase.FetchCollection(AppShared.Company_Id_Session,
                        AppShared.Branch_User_Id);
                    if (dt_Collection.Rows.Count > 0)
                    {
                        // Only the first row's Collection value is read. "#0.00" always keeps two
                        // decimals and at least one integer digit, so 1234.5 shows as "1234.50"
                        // and 0.456 as "0.46". With no rows the label stays empty.
                        double Collection = AppShared.ConvertToDouble(dt_Collection.Rows[0]["Collection"]);
                        c4ae837ac12e0c2cdc98905c0939fa0b1.Text = AppShared.Branch_UserName + " : " + Collection.ToString("#0.00");
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("User_Collection : " + ex.ToString());
            }

        }

        /// <summary>
        /// Styles the last-booking labels every time, then fills them only when upCmd is not null.
        /// A null upCmd leaves the styling in place and the old texts unchanged.
        /// </summary>
        void SetLastBookingInfo(LastBooking upCmd)
        {
            try
            {
                c9f81660395acbc1c3981e51c488eb502.BorderStyle = BorderStyle.Fixed3D;

                c0f3fa347f2143ee9e9bbfbfe0857d806.BorderStyle = BorderStyle.Fixed3D;
                // The other panel labels copy c0f3fa347f2143ee9e9bbfbfe0857d806's border style and
                // ForeColor, so changing that label's look changes them all.
                c51d49c808889817e871aa2e49886dbe9.BorderStyle = c0f3fa347f2143ee9e9bbfbfe0857d806.BorderStyle;
                cb1fdd64ca82c3e640a70bc0527487207.BorderStyle = c0f3fa347f2143ee9e9bbfbfe0857d806.BorderStyle;
                c9505978f1e95e94979e816ea8e218ceb.BorderStyle = c0f3fa347f2143ee9e9bbfbfe0857d806.BorderStyle;

                c9dae08519ad69d8a772ebf51629e7edb.BorderStyle = BorderStyle.FixedSingle;
                c9dae08519ad69d8a772ebf51629e7edb.TextAlign = ContentAlignment.MiddleCenter;
                cc2e256ff48dba88ed19d74efa095b2fe.BorderStyle = c0f3fa347f2143ee9e9bbfbfe0857d806.BorderStyle;
                cc69c17e88c8e60f5157501bf13c46f9c.BorderStyle = c0f3fa347f2143ee9e9bbfbfe0857d806.BorderStyle;

                c51d49c808889817e871aa2e49886dbe9.ForeColor = c0f3fa347f2143ee9e9bbfbfe0857d806.ForeColor;
                cb1fdd64ca82c3e640a70bc0527487207.ForeColor = c0f3fa347f2143ee9e9bbfbfe0857d806.ForeColor;
                c9505978f1e95e94979e816ea8e218ceb.ForeColor = c0f3fa347f2143ee9e9bbfbfe0857d806.ForeColor;
                c9dae08519ad69d8a772ebf51629e7edb.ForeColor = c0f3fa347f2143ee9e9bbfbfe0857d806.ForeColor;
                cc2e256ff48dba88ed19d74efa095b2fe.ForeColor = c0f3fa347f2143ee9e9bbfbfe0857d806.ForeColor;
                cc69c17e88c8e60f5157501bf13c46f9c.ForeColor = c0f3fa347f2143ee9e9bbfbfe0857d806.ForeColor;
                caa26de7dd516b21489b18efd9b27b4a2.Visible = true;
                caa26de7dd516b21489b18efd9b27b4a2.LinkColor = c0f3fa347f2143ee9e9bbfbfe0857d806.ForeColor;
                cc69c17e88c8e60f5157501bf13c46f9c.Visible = true;
                caa26de7dd516b21489b18efd9b27b4a2.BringToFront();
                // The link label sits at the same location as the PNR label and is brought to
                // front. It is drawn over the PNR text and shows the same words.
                caa26de7dd516b21489b18efd9b27b4a2.Location = cc69c17e88c8e60f5157501bf13c46f9c.Location;

                if (upCmd != null)
                {
                    c0f3fa347f2143ee9e9bbfbfe0857d806.Text = "Last Book •";
                    c58d25b59697218afec8d22a81d6179f3.Text = "Last Route •";
                    if (AppShared.SafeString(upCmd.MainRouteName) != "")
                        c58d25b59697218afec8d22a81d6179f3.Text = "Last Route • " + AppShared.SafeString(upCmd.MainRouteName);

                    c0f3fa347f2143ee9e9bbfbfe0857d806.Text = "From • " + AppShared.SafeString(upCmd.SubRouteName);
                    c0f3fa347f2143ee9e9bbfbfe0857d806.Text += " • Seat No • " + AppShared.SafeString(upCmd.SeatNames);
                    c0f3fa347f2143ee9e9bbfbfe0857d806.Text += " • Mobile • " + AppShared.SafeString(upCmd.JM_PhoneNo);

                    cc69c17e88c8e60f5157501bf13c46f9c.Text = "PNR • " + AppShared.SafeString(upCmd.PNRNo);
                    caa26de7dd516b21489b18efd9b27b4a2.Text = cc69c17e88c8e60f5157501bf13c46f9c.Text;
                    // Tag holds the bare PNR number without the "PNR • " prefix.
                    caa26de7dd516b21489b18efd9b27b4a2.Tag = AppShared.SafeString(upCmd.PNRNo);

                    c51d49c808889817e871aa2e49886dbe9.Text = "Journey • " + AppShared.SafeString(upCmd.JDate);
                    cb1fdd64ca82c3e640a70bc0527487207.Text = "Time • " + AppShared.SafeString(upCmd.JTime);
                    c9505978f1e95e94979e816ea8e218ceb.Text = "Status • " + AppShared.SafeString(upCmd.TranStatus).ToUpper();
                    cc2e256ff48dba88ed19d74efa095b2fe.Text = "Fare • " + AppShared.SafeString(upCmd.PNRAmount);

                    int usertypeid = upCmd.BTypeID;
                    DataTable dt = ITSDatabase.ds_BookingType.Tables[0].Copy();
                    // A BTypeID of 0 leaves the booking-type table unfiltered, so its first row,
                    // if any, supplies the title and colour. Any other id filters by Type_ID. For
                    // example, BTypeID 3 becomes "Type_ID=3", and if no row matches the label
                    // keeps "Regular" and the default colour.
                    if (usertypeid != 0)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            dt.DefaultView.RowFilter = "Type_ID=" + upCmd.BTypeID;
                            dt = dt.DefaultView.ToTable();
                        }
                    }

                    String ColorCode = "#82D0D3";
                    c9dae08519ad69d8a772ebf51629e7edb.Text = "User Type • Regular";
                    if (dt.Rows.Count > 0)
                    {
                        c9dae08519ad69d8a772ebf51629e7edb.Text = "User Type • " + AppShared.SafeString(dt.Rows[0]["Type_Title"].ToString()).ToUpper();
                        ColorCode = AppShared.SafeString(dt.Rows[0]["ColorCode"]);

                    }
                    System.Drawing.ColorConverter cc = new System.Drawing.ColorConverter();
                    // The stored colour code gets a "#" prefix before ColorConverter parses it
                    // into the label's back colour.
                    System.Drawing.Color clr = (System.Drawing.Color)cc.ConvertFromString("#" + ColorCode);
                    c9dae08519ad69d8a772ebf51629e7edb.BackColor = clr;

                    try
                    {
                        // Ids 0 to 12 each pick the text colour at the same index of
                        // BookingChartTextColor. Any other id keeps the ForeColor copied earlier
                        // from the lead label.
                        if (usertypeid == 0)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[0]);
                        }
                        else if (usertypeid == 1)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[1]);
                        }

                        else if (usertypeid == 2)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[2]);
                        }

                        else if (usertypeid == 3)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[3]);
                        }

                        else if (usertypeid == 4)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[4]);
                        }
                        else if (usertypeid == 5)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[5]);
                        }
                        else if (usertypeid == 6)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[6]);
                        }
                        else if (usertypeid == 7)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[7]);
                        }
                        else if (usertypeid == 8)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[8]);
                        }
                        else if (usertypeid == 9)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[9]);
                        }
                        else if (usertypeid == 10)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[10]);
                        }
                        else if (usertypeid == 11)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[11]);
                        }
                        else if (usertypeid == 12)
                        {
                            c9dae08519ad69d8a772ebf51629e7edb.ForeColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.BookingChartTextColor[12]);
                        }
                    }
                    catch
                    {
                        // Any failure in the colour lookup, such as an index past the end of the
                        // array, falls back to black text.
                        c9dae08519ad69d8a772ebf51629e7edb.ForeColor = Color.Black;
                    }
                }
            }

            catch (Exception ex)
            {
                // Failures in the rest of the method are logged with the method name as a prefix.
                // Labels set before the failure keep their new values.
                AppShared.SetErrorLog("SetLastBookingInfo : " + ex.ToString());
            }
        }
    }
}
