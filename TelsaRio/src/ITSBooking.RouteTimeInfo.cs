/*
 * Loads a chosen route-time row into the booking form. GetRouteTimeInfo copies the row's company,
 * route, city, timing and arrangement values into m_ITSBooking_Properties and SyteVel, then resets
 * the eight caption labels to fixed defaults. It sets the editable state by whether the row's
 * company matches the session company. It may replace the captions with ones stored for that
 * company and route time, and builds the route display text, adding the next day's date when the
 * journey does not fall on the same day.
 */
using System;
using System.Drawing;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using TelsaRio;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        private void GetRouteTimeInfo(DataRow drv)
        {
            try
            {
                // The journey start date comes from the date picker, not the row, and DefaultHHMM
                // is given that same value.
                m_ITSBooking_Properties.JM_JourneyStartDate = DtpDateTime.Value;
                DefaultHHMM = m_ITSBooking_Properties.JM_JourneyStartDate;

                m_ITSBooking_Properties.CM_CompanyID = AppShared.ConvertToInt32(drv[ITSDbCol.CM_CompanyID]);
                m_ITSBooking_Properties.CM_CompanyCode = AppShared.SafeString(drv[ITSDbCol.CM_CompanyCode]);

                m_ITSBooking_Properties.JM_JourneyStartTime = AppShared.SafeString(drv[ITSDbCol.JM_JourneyStartTime]);
                m_ITSBooking_Properties.RT_RouteTimeID = AppShared.ConvertToInt32(drv[ITSDbCol.RT_RouteTimeID]);

                m_ITSBooking_Properties.RM_RouteID = AppShared.ConvertToInt32(drv[ITSDbCol.RM_RouteID]);
                m_ITSBooking_Properties.RTM_FromCityID = AppShared.ConvertToInt32(drv[ITSDbCol.RTM_FromCityID]);
                m_ITSBooking_Properties.RTM_ToCityID = AppShared.ConvertToInt32(drv[ITSDbCol.RTM_ToCityID]);

                m_ITSBooking_Properties.JM_JourneyCityTime = AppShared.SafeString(drv[ITSDbCol.JM_JourneyCityTime]);
                m_ITSBooking_Properties.PSI_IsSameDay = AppShared.ConvertToInt32(drv[ITSDbCol.PSI_IsSameDay]);
                m_ITSBooking_Properties.MainArragementID = AppShared.ConvertToInt32(drv[ITSDbCol.MainArragementID]);
                m_ITSBooking_Properties.RT_BusCategoryID = AppShared.ConvertToInt32(drv[ITSDbCol.RT_BusCategoryID]);
                m_ITSBooking_Properties.RT_IsOneDayRoot = AppShared.ConvertToInt32(drv[ITSDbCol.RT_IsOneDayRoot]);

                SyteVel.RM_AutoDeletePHHour = AppShared.ConvertToInt32(drv[ITSDbCol.RM_AutoDeletePHHour]);
                SyteVel.RM_AutoDeletePHMins = AppShared.ConvertToInt32(drv[ITSDbCol.RM_AutoDeletePHMins]);


                int Caption = AppShared.ConvertToInt32(drv[ITSDbCol.Caption]);


                // Defaults are written on every call, so captions from a previously selected row
                // never stay; the stored captions below overwrite only those that are non-blank.
                lbl_Cap2.Text = "Departure";
                lbl_Cap1.Text = "Arrival";

                lbl_Cap2.TextAlign = ContentAlignment.MiddleRight;
                lbl_Cap1.TextAlign = ContentAlignment.MiddleRight;
                

                lbl_RetOffice.Text = "Stage 1 :";
                lbl_JourneyByOffice.Text = "Stage 2 :";
                lbl_Route.Text = "Stage 3 :";

                lbl_RouteCpy.Text = "Stage 1 :";
                lbl_RetDate.Text = "Stage 2 :";
                lbl_RetTime.Text = "Stage 3 :";

                // A row of the session's own company passes the user's fare-change right to
                // SetReadOnly; a row of any other company passes a fixed text instead.
                if (m_ITSBooking_Properties.CM_CompanyID == AppShared.Company_Id_Session)
                    SetReadOnly(AppShared.UserRightsGA.AllowFareChange);
                else
                    SetReadOnly("Another Company...");

                // Stored captions are read only when the row's Caption value equals Caption_A;
                // otherwise the defaults above stay.
                DataTable drCap = new DataTable();
                if (Caption == ITSBValues.AdminGeneral.Caption_A)
                {
                    // Copy keeps the row filter off the shared caption table. For company 5 and
                    // route time 12, the filter is the company column equal to 5 and the
                    // route-time column equal to 12.
                    drCap = ITSDatabase.dt_FareCaptions.Copy();
                    if (drCap.Rows.Count > 0)
                    {
                        drCap.DefaultView.RowFilter = string.Concat(ITSDbCol.CM_CompanyID, "=", m_ITSBooking_Properties.CM_CompanyID, "  and ", ITSDbCol.RT_RouteTimeID, "=", m_ITSBooking_Properties.RT_RouteTimeID);
                    }

                    // ToTable yields only the filtered rows; an empty source stays empty, so the
                    // block below is skipped.
                    drCap = drCap.DefaultView.ToTable();

                    // Only the first matching row is used, and each blank caption column leaves
                    // its label's default.
                    if (drCap.Rows.Count > 0)
                    {
                        if (AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp1]) != "")
                            lbl_Cap2.Text = AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp1]);

                        if (AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp2]) != "")
                            lbl_Cap1.Text = AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp2]);

                        if (AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp3]) != "")
                            lbl_RetOffice.Text = AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp3]);

                        if (AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp4]) != "")
                            lbl_JourneyByOffice.Text = AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp4]);

                        if (AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp5]) != "")
                            lbl_Route.Text = AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp5]);

                        if (AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp6]) != "")
                            lbl_RouteCpy.Text = AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp6]);

                        if (AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp7]) != "")
                            lbl_RetDate.Text = AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp7]);

                        if (AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp8]) != "")
                            lbl_RetTime.Text = AppShared.SafeString(drCap.Rows[0][ITSDbCol.FareCp8]);
                    }
                }
                OnFormLoad = false;

                string strDateAppender = "";
                // When PSI_IsSameDay is 0, the start date plus one day is formatted like "Mon,
                // 01-Jan-2024" and joined to the route name with " --------> ". Any other value
                // leaves the route name alone.
                if (m_ITSBooking_Properties.PSI_IsSameDay == 0)
                {
                    DateTime tmp2_dt = m_ITSBooking_Properties.JM_JourneyStartDate.AddDays(1);
                    strDateAppender = tmp2_dt.ToString("ddd, dd-MMM-yyyy");
                }
                m_ITSBooking_Properties.RouteNameDisplay = (strDateAppender != "" ? strDateAppender + " --------> " : "") + AppShared.SafeString(drv[ITSDbCol.RouteName]);



            }
            catch (Exception ex)
            {
                // Any failure is only logged, so properties and labels set before the error keep
                // their new values.
                AppShared.SetErrorLog("GetRouteTimeInfo. " + ex.ToString());
            }
        }

    }
}
