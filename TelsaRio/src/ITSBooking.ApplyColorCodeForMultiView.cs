/*
 * Colours the seat buttons of one chart panel from the booking rows of a single trip, identified
 * by company, route, route time, stops, date and arrangement. It first checks the route's stop
 * table and, if a stop is flagged, paints every button in the stop colour and returns. Otherwise
 * it resets the buttons, matches each booking row to a button by its CleanSeat-normalised seat
 * number, and sets that button's colour, status tag and text suffix while counting some bookings
 * into c92a4b3e21a6f881135336ba7e14ef633. It then reveals arrangement seats when there are no
 * booking rows, and gives untagged seat buttons the panel's background. The results are left in
 * the class fields dtSeatBookingData and c92a4b3e21a6f881135336ba7e14ef633, and in the buttons
 * themselves.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System.Drawing;
using TelsaRio.Class;

using System.Security.Cryptography;

using System.Configuration;


namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// For Multiview Use only
        /// </summary>
        protected void ApplyColorCodeForMultiView(int CM_CompanyiD, string paraStartDate, int paraFromId, int paraToId, int paraRouteId, string paraMainRouteTime, int paraRT_Time, int paraArrangementID, int PSI_IsSameDay)
        {
            string lblSeatVar = "";
            try
            {
                // The booking company comes from the session, while the seat chart's company and
                // trip come from the caller; FetchBookingData uses all of these to return the rows
                // for this trip.
                TelsaRio.Class.Properties.dbParameters p_dbParameters = new Class.Properties.dbParameters();
                p_dbParameters.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                p_dbParameters.CM_CompanyID = CM_CompanyiD;
                p_dbParameters.JM_JourneyFrom = paraFromId;
                p_dbParameters.JM_JourneyTo = paraToId;
                p_dbParameters.JM_JourneyStartDate = paraStartDate;
                p_dbParameters.JM_JourneyStartTime = paraMainRouteTime;
                p_dbParameters.RM_RouteID = paraRouteId;
                p_dbParameters.RT_RouteTimeID = paraRT_Time;
                p_dbParameters.BAM_ArrangementID = paraArrangementID;
                p_dbParameters.PSI_IsSameDay = PSI_IsSameDay;

                // The result is stored in a class field rather than a local, so it outlives this
                // call.
                dtSeatBookingData = ITSDatabase.FetchBookingData(p_dbParameters);


                // The stop pass, the reset pass and the matching pass all walk this same
                // collection.
                Control.ControlCollection controls = c48a73a7bb39b92115a5690f27a37555b.Controls;

                DataTable dtHoliday = c2205b2e68b49aef370517fd9ddf1318d.DataSource as DataTable;
                // Filtering a copy leaves the row filter on the bound data source's own view
                // untouched.
                DataTable dbHoliday = dtHoliday.Copy();
                
                bool isStop;


                #region STOP functionality

                if (dbHoliday.Rows.Count > 0) 
                {
                    // An empty table is not filtered, and ToTable below then yields an empty
                    // table, so the stop check is skipped.
                    dbHoliday.DefaultView.RowFilter = "RM_RouteId=" + paraRouteId + " and RT_RouteTimeId=" + paraRT_Time;
                    
                }

                // Only the first row left after filtering decides whether this route and time is
                // stopped.
                dbHoliday = dbHoliday.DefaultView.ToTable();

                if (dbHoliday.Rows.Count > 0)
                {
                    isStop = AppShared.ConvertToBoolean(dbHoliday.Rows[0]["BAS_StopId"]);
                    if (isStop)
                    {
                        foreach (Control ctrl1 in controls)
                        {
                            if (ctrl1 is Button)
                            {
                                ((Button)ctrl1).BackColor = SyteVel.ChartStopBookingColor;
                                ((Button)ctrl1).ForeColor = Color.White;
                            }
                        }
                        // Returning here skips the reset of c92a4b3e21a6f881135336ba7e14ef633, so
                        // it keeps its value from any earlier call.
                        return;
                    }
                }

                #endregion



                // The counter is rebuilt from zero on each call that gets past the stop check.
                c92a4b3e21a6f881135336ba7e14ef633 = 0;
                // Only buttons that are both enabled and visible get the default seat colour, but
                // every button's text goes through CleanSeat so it matches the cleaned seat
                // numbers below.
                foreach (Control ctrl in controls)
                {
                    if (ctrl is Button)
                    {
                        if (((Button)ctrl).Enabled)
                        {
                            if (((Button)ctrl).Visible)
                            {
                                ((Button)ctrl).BackColor = AppShared.ChartSeatBackColor;
                            }
                        }
                        ((Button)ctrl).Text = AppShared.CleanSeat(((Button)ctrl).Text);
                    }
                }

                foreach (Control ctrl in controls)
                {
                    if (ctrl is Button)
                    {
                        lblSeatVar = AppShared.CleanSeat(((Button)ctrl).Text);
                        ((Button)ctrl).Tag = "";
                        string strSeatNo = null;
                        if (dtSeatBookingData.Rows.Count > 0)
                        {
                            // Every booking row is tested against every button, so one button can
                            // match several rows, and later rows overwrite the colour and text set
                            // by earlier ones.
                            for (int i = 0; i < dtSeatBookingData.Rows.Count; i++)
                            {
                                strSeatNo = AppShared.SafeString(dtSeatBookingData.Rows[i]["CabinSeatNo"]);
                                strSeatNo = AppShared.CleanSeat(strSeatNo);
                                int ColumnView = AppShared.ConvertToInt32(dtSeatBookingData.Rows[i]["SeatCategoryId"]);


                                if (strSeatNo.ToString() == lblSeatVar)
                                {
                                    string ctrlColor = AppShared.SafeString(dtSeatBookingData.Rows[i]["ctrlColor"]);
                                    string SeatType = AppShared.SafeString(dtSeatBookingData.Rows[i]["SeatType"]);

                                    // A row paints its button only when ctrlColor is not empty;
                                    // the text is read as a hex colour after a '#' is prefixed, so
                                    // "FF0000" would give pure red.
                                    if (ctrlColor != string.Empty || ctrlColor == null)
                                    {
                                        ColorConverter converter = new ColorConverter();
                                        Color colorName = (Color)converter.ConvertFromString("#" + ctrlColor);
                                        ((Button)ctrl).BackColor = colorName;

                                        string strText = AppShared.SafeString(dtSeatBookingData.Rows[i]["colSeatBookingStatus"]);
                                        // The first matching row sets the tag to its status text,
                                        // and each later match appends "/" plus its own status,
                                        // e.g. "A" then "B" gives "A/B".
                                        if (AppShared.SafeString(((Button)ctrl).Tag) != "")
                                        {
                                            strText = "/" + strText;

                                        }
                                        ((Button)ctrl).Tag += strText;

                                        if (SeatType == "AC")
                                        {
                                            ((Button)ctrl).Text = strSeatNo + " (S)";
                                        }

                                        int bookingStatus = AppShared.ConvertToInt32(dtSeatBookingData.Rows[i]["CabinBookingStatus"]);
                                        // For category 1 with CabinBookingStatus 0, the " (S)"
                                        // text is replaced: an "AC" seat "12" becomes "12 (S-B)",
                                        // and any other seat "12" becomes "12#".
                                        if (ColumnView == 1 && bookingStatus == 0)
                                        {
                                            if (SeatType == "AC")
                                            {
                                                ((Button)ctrl).Text = strSeatNo + " (S-B)";
                                            }
                                            else
                                            {
                                                ((Button)ctrl).Text = strSeatNo + "#";
                                            }
                                        }

                                        int BCM_ConfigurationPageID = AppShared.ConvertToInt32(dtSeatBookingData.Rows[i]["CabinBookingStatus"]);
                                        // The counter rises once for each coloured matching row
                                        // whose CabinBookingStatus is not 0, 3 or 14.
                                        if ((BCM_ConfigurationPageID != 3) && (BCM_ConfigurationPageID != 14) && BCM_ConfigurationPageID != 0)
                                        {
                                            c92a4b3e21a6f881135336ba7e14ef633 += 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }



                #region Check Array Configuration Reservation
                #region Reservation seat color is RED but through Array Config is flash(Non Validated Seat)
                DataSet ds_BA;
                // With XmlSourceMemory false the arrangement is read from the decrypted XML file;
                // otherwise the in-memory dataset is copied so the filter below does not change
                // the shared one.
                if (AppShared.XmlSourceMemory == false)
                {
                    ds_BA = AppShared.Decrypt_ReadXml(AppSetting.XML_PathBusArrangement);
                }
                else
                {
                    ds_BA = ITSDatabase.ds_BusArrangement.Copy();
                }
                DataTable dtMain_BA = new DataTable();
                // With no tables, dtMain_BA stays an empty table and the reveal loop below does
                // nothing.
                if (ds_BA.Tables.Count > 0)
                {
                    if (ds_BA.Tables[0].Rows.Count > 0)
                    {
                        // The filter uses the arrangement id held by
                        // c2b74b71f18f61206f2ef0788f969e3d7, not the paraArrangementID argument.
                        ds_BA.Tables[0].DefaultView.RowFilter = "BAM_ArrangementID=" + c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID;
                    }
                    dtMain_BA = ds_BA.Tables[0].DefaultView.ToTable();
                }

                // Seats are revealed only when the trip has no booking rows; this pass works on
                // the controls of c81c4ed73547a08f9719833ebc84d5f47.
                if (dtSeatBookingData.Rows.Count == 0)
                {
                    for (int i = 0; i < dtMain_BA.Rows.Count; i++)
                    {
                        foreach (Control ctrl1 in c81c4ed73547a08f9719833ebc84d5f47.Controls)
                        {
                            if (ctrl1 is Button)
                            {
                                string CabinSeatNo = AppShared.SafeString(dtMain_BA.Rows[i]["SeatLabel"]);
                                string CabinLabel = AppShared.SafeString(dtMain_BA.Rows[i]["CabinSeatNo"]);
                                // A button is shown when its text equals the row's CabinSeatNo
                                // column and that row's SeatLabel column reads "Yes"; nothing is
                                // ever hidden here.
                                if (((Button)ctrl1).Text == CabinLabel)
                                {
                                    if (CabinSeatNo == "Yes")
                                    {
                                        ((Button)ctrl1).Visible = true;
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
                #endregion



                #region Get Special Seats if any of seat is vaild
                // Every button whose name contains "btnSeat" or "btnChairSeat" and that carries no
                // booking tag takes the chart panel's background colour. Booked buttons keep the
                // booking colours set above.
                foreach (Control ctrl1 in c48a73a7bb39b92115a5690f27a37555b.Controls)
                {
                    if (ctrl1 is Button)
                    {
                        if ((((Button)ctrl1).Name.Contains("btnSeat") || ((Button)ctrl1).Name.Contains("btnChairSeat")) && AppShared.SafeString(((Button)ctrl1).Tag) == "")
                        {
                            ((Button)ctrl1).BackColor = c48a73a7bb39b92115a5690f27a37555b.BackColor;
                        }
                    }
                }
                #endregion

            }

            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the buttons may be left partly
                // coloured and the caller is not told.
                AppShared.SetErrorLog(("Race Condition Exception:"+ex.ToString()));
            }
        }
    }
}
