/*
 * Validates an e-mail entry, checks whether bookings are stopped for the selected route time, and
 * sizes a label and bus-category image on the booking form. The stop-booking check takes route,
 * route-time and category IDs from the route-time table, queries stop-booking data with them and
 * the journey date, and keeps the result and fetched table in form fields.
 */
using TelsaRio.Class.Properties;
using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Blank or whitespace-only input counts as valid, so an empty field passes; otherwise the
        /// whole string must match the pattern, whose final label is 2 to 9 letters.
        /// </summary>
        private bool IsEmail(string email)
        {
            if (email.Trim() == "")
                return true;
            string expression = "^([0-9a-zA-Z]([-\\.\\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\\w]*[0-9a-zA-Z]\\.)+[a-zA-Z]{2,9})$";
            Regex reg = new Regex(expression);
            return reg.IsMatch(email);
        }
        private bool IsBoardingAvail
        {
            get
            {
                // Reset first so that an exception reports false rather than the previous call's
                // result.
                isBookingStopped = false;
                try
                {
                    stopBookingId = 0;
                    DataTable dt = dtRouteTimeCount.Copy();
                    // The table is filtered only when it has several rows; a single row is used as
                    // is, and the first row of the result supplies the IDs.
                    if (dt.Rows.Count > 1)
                    {
                        dt.DefaultView.RowFilter = string.Concat(
                             CommonColumns.LSubcatID,
                            AppShared.ConvertToInt32(selectedRouteTimeId));
                       dt = dt.DefaultView.ToTable();
                    }
                    if (dt.Rows.Count > 0)
                    {
                        c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID = AppShared.ConvertToInt32(dt.Rows[0][CommonColumns.RouteID]);
                        c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID = AppShared.ConvertToInt32(dt.Rows[0][CommonColumns.RouteTimeID]);
                        c2b74b71f18f61206f2ef0788f969e3d7.RT_BusCategoryID = AppShared.ConvertToInt32(dt.Rows[0][CommonColumns.SubcatID]);
                    }
                    dsStopBookingList = ITSDatabase.FetchStopBookingData(c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID,
                        c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID,
                        c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID,
                        c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID,
                        c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate.ToString("yyyy-MM-dd"),
                        c2b74b71f18f61206f2ef0788f969e3d7.PSI_IsSameDay);
                    // If no tables come back, the table from an earlier call stays in place and
                    // decides the result.
                    if (dsStopBookingList.Tables.Count > 0)
                        dtStopBookingList = dsStopBookingList.Tables[0];
                    isBookingStopped = dtStopBookingList.Rows.Count > 0;
                }
                catch (Exception ex) { AppShared.SetErrorLog("Checking Boarding Info : " + ex.ToString()); }
                return isBookingStopped;
            }
        }
        void SetLabelSize(DataTable dt)
        {
            // With rows, the label becomes 533x40 and the image sits at x 476 on the label's row,
            // tagged with the image value; with none, the label becomes 542x50 and the image is
            // hidden.
            if (dt.Rows.Count > 0)
            {
                c990a901e7dbf0b7e3334f30f45f8ea5b.Size = new Size(533, 40);
                busCategoryImage.Location = new Point(476, c990a901e7dbf0b7e3334f30f45f8ea5b.Location.Y);
                busCategoryImage.Tag = AppShared.SafeString(dt.Rows[0][CommonColumns.BusCategoryImg]);
                btn_ToolTip.SetToolTip(busCategoryImage, AppShared.SafeString(dt.Rows[0][CommonColumns.BusCategoryImg]));
                busCategoryImage.Visible = true;
            }
            else
            {
                c990a901e7dbf0b7e3334f30f45f8ea5b.Size = new Size(542, 50);
                busCategoryImage.Tag = 0;
                busCategoryImage.Visible = AppShared.FALSE;
            }
        }

    }
}
