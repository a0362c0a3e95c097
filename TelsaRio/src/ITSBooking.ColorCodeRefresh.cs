/*
 * Refreshes the seat colour codes on the booking form from booking data held in data tables.
 * ApplyColorCode and ApplyColorCodeWithArrangement follow the same path: they look up the selected
 * route time, build a dbParameters object from the fields of c2b74b71f18f61206f2ef0788f969e3d7,
 * and fetch booking rows into dtSeatBookingData. They pass those rows to the single-table
 * overload, reset every row of c819b6d70f14a0e00c643e365363e63e9 to Color 1 and Status "Empty",
 * copy the fetched colours onto matching seat codes, and re-sort by SeatNoBasedOnArrangement.
 * ApplyColorCodeWithArrangement also sets company, ID-proof, service-tax and waiting-count values
 * from the first fetched row, and the three-argument overload runs a similar merge on tables
 * passed in by the caller. CopyDataTablesForItemWiseReview keeps a company-filtered copy of check
 * details in dtBookedSeats, and errors are written to AppShared.SetErrorLog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        //It will create a copy of the data table so that changes pertaining to item wise review can be reverted back
        private void CopyDataTablesForItemWiseReview(DataTable dtCheckDetails)
        {
            try
            {
                // dtBookedSeats is cleared before anything else, so if a later step throws, it is
                // left empty rather than holding the previous rows.
                dtBookedSeats.Rows.Clear();
                // The filter is applied to a copy, so the caller's dtCheckDetails and its
                // DefaultView stay unchanged.
                DataTable dt = dtCheckDetails.Copy();
                if (dt.Rows.Count > 0)
                {
                    dt.DefaultView.RowFilter = "CM_CompanyID = " + AppShared.Company_Id_Session + "";
                }
                // ToTable keeps only the rows that pass the company filter; when the input has no
                // rows it gives an empty table with the same columns.
                dt = dt.DefaultView.ToTable();
                dtBookedSeats = dt.Copy();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Booking:CopyDataTables" + ex.ToString());
            }
        }

        /// <summary>
        /// Apply color coding on seats.
        /// </summary>

        protected void ApplyColorCode()
        {
            try
            {
                // DoEvents processes pending window messages, so the form can repaint before the
                // database fetch blocks the UI thread.
                Application.DoEvents();
                ca2b41885861d88445693ad17780bc388(false);
                c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate = DtpDateTime.Value;

                int JourneyMasterID = 0;
                JourneyMasterID = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                //return all Journey IDs
                DataTable dtAllJournerys = dtRouteTimeCount.Copy();
                // dtAllJournerys only decides whether a refresh runs; the query parameters come
                // from c2b74b71f18f61206f2ef0788f969e3d7, not from the filtered row. If the
                // selected route time is not in dtRouteTimeCount, no seats are recoloured.
                if (dtAllJournerys.Rows.Count > 0)
                {
                    dtAllJournerys.DefaultView.RowFilter = "RT_RouteTimeID = " + JourneyMasterID;

                    dtAllJournerys = dtAllJournerys.DefaultView.ToTable();
                }
                c285f51e4e93ff8e44357f2cf59db880a = false;

                //To update color-code for all journey on a route
                if (dtAllJournerys.Rows.Count > 0)
                {

                    TelsaRio.Class.Properties.dbParameters objdb1 = new Class.Properties.dbParameters();
                    objdb1.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    objdb1.CM_CompanyID = c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID;
                    objdb1.JM_JourneyFrom = c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID;
                    objdb1.JM_JourneyTo = c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID;
                    // The date is sent as text in the form day, abbreviated month name and
                    // four-digit year, joined by hyphens; the month name follows the current
                    // culture.
                    objdb1.JM_JourneyStartDate = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate.ToString("dd-MMM-yyyy");//to aviod "dd/MM/yyyy" format and JourneyMasterID is not available
                    objdb1.JM_JourneyStartTime = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartTime;
                    objdb1.RM_RouteID = c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID;
                    objdb1.RT_RouteTimeID = c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID;
                    objdb1.BAM_ArrangementID = c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID;
                    objdb1.PSI_IsSameDay = c2b74b71f18f61206f2ef0788f969e3d7.PSI_IsSameDay;

                    // dtSeatBookingData is a form field, so other members of the form see the
                    // result of this fetch.
                    dtSeatBookingData = ITSDatabase.FetchBookingData(objdb1);
                    
                    //apply color coding only to lime-light color seats
                    if (dtSeatBookingData.Rows.Count > 0)
                    {
                        // The single-table overload runs on the fetched rows before the chart
                        // table is reset and merged below.
                        ApplyColorCode(dtSeatBookingData);
                    }

                    //first convert all the color-code to greenish seats and then apply color-code on already fetched seats
                    if (c819b6d70f14a0e00c643e365363e63e9.Rows.Count > 0)
                    {
                        // The reset comes first so that a seat missing from the fresh data, for
                        // example a cancelled booking, ends as Color 1 and "Empty" instead of
                        // keeping an old colour.
                        for (int i = 0; i < c819b6d70f14a0e00c643e365363e63e9.Rows.Count; i++)
                        {
                            c819b6d70f14a0e00c643e365363e63e9.Rows[i]["Color"] = 1;
                            c819b6d70f14a0e00c643e365363e63e9.Rows[i]["Status"] = "Empty";
                        }
                    }


                    //take fetched seat and replac with chartDetailsTable.
                   
                    try
                    {
                        for (int i = 0; i < dtSeatBookingData.Rows.Count; i++)
                        {
                            //to exclude the seats that are already shown with lime-lit color
                            DataRow[] drTemp = c819b6d70f14a0e00c643e365363e63e9.Select("CD_SeatCode = " + AppShared.SafeString(dtSeatBookingData.Rows[i]["CD_SeatCode"]) + " AND Color=1");

                            if (drTemp.Length > 0)
                            {
                                // IndexOf turns the matched DataRow into a position, so the writes
                                // below go through Rows[index].
                                int index = c819b6d70f14a0e00c643e365363e63e9.Rows.IndexOf(drTemp[0]);
                                // Only "CONFIRM" is copied into Status; any other ticket status
                                // leaves the seat at "Empty", as set by the reset above.
                                if (AppShared.SafeString(dtSeatBookingData.Rows[i]["TKTM_TicketStatus"]) == "CONFIRM")
                                {
                                    c819b6d70f14a0e00c643e365363e63e9.Rows[index]["Status"] = "CONFIRM";
                                }
                                c819b6d70f14a0e00c643e365363e63e9.Rows[index]["Color"] = dtSeatBookingData.Rows[i]["Color"];
                                c819b6d70f14a0e00c643e365363e63e9.Rows[index]["Color2"] = dtSeatBookingData.Rows[i]["Color2"];
                            }
                        }

                        // ToTable builds a new sorted table and assigns it to the field, so code
                        // that kept a reference to the earlier table will not see the new order.
                        c819b6d70f14a0e00c643e365363e63e9.DefaultView.Sort = "SeatNoBasedOnArrangement asc";
                        c819b6d70f14a0e00c643e365363e63e9 = c819b6d70f14a0e00c643e365363e63e9.DefaultView.ToTable();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Booking:Color Code" + ex);
            }

            // These two BringToFront calls sit outside the try block, so they run even when a
            // refresh error has been logged.
            cef6fc30091a6255656c2b390e537bf2e.BringToFront();

            c485938ca8114cc6ef9da505bc0fd9e1c.BringToFront();
        }
        /// <summary>
        /// Runs the same fetch and merge as ApplyColorCode, and also sets the fare, ID-proof,
        /// service-tax and waiting-count values from the first fetched row.
        /// </summary>
        protected void ApplyColorCodeWithArrangement()
        {
            try
            {
                Application.DoEvents();
                ca2b41885861d88445693ad17780bc388(false);
                c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate = DtpDateTime.Value;
                int JourneyMasterID = c0affa9c953d3b0763485b7674ebbbbd1;
                JourneyMasterID = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                //return all Journey IDs
                DataTable dtAllJournerys = dtRouteTimeCount.Copy();
                if (dtAllJournerys.Rows.Count > 0)
                    {
                        dtAllJournerys.DefaultView.RowFilter = "RT_RouteTimeID = " + JourneyMasterID;
                }
                dtAllJournerys = dtAllJournerys.DefaultView.ToTable();
                c285f51e4e93ff8e44357f2cf59db880a = false;


                //To update color-code for all journey on a route
                if (dtAllJournerys.Rows.Count > 0)
                {

                    TelsaRio.Class.Properties.dbParameters objdb1 = new Class.Properties.dbParameters();
                    objdb1.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    objdb1.CM_CompanyID = c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID;
                    objdb1.JM_JourneyFrom = c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID;
                    objdb1.JM_JourneyTo = c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID;
                    objdb1.JM_JourneyStartDate = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate.ToString("dd-MMM-yyyy");//to aviod "dd/MM/yyyy" format and JourneyMasterID is not available
                    objdb1.JM_JourneyStartTime = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartTime;
                    objdb1.RM_RouteID = c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID;
                    objdb1.RT_RouteTimeID = c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID;
                    objdb1.BAM_ArrangementID = c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID;
                    objdb1.PSI_IsSameDay = c2b74b71f18f61206f2ef0788f969e3d7.PSI_IsSameDay;

                    dtSeatBookingData = ITSDatabase.FetchBookingData(objdb1);
                    if (dtSeatBookingData.Rows.Count > 0)
                    {
                        // The first fetched row supplies settings for the whole journey; the
                        // remaining rows are read only for seat colours.
                        int CountryID_From = AppShared.ConvertToInt32(dtSeatBookingData.Rows[0]["CountryID_From"]);
                        int CountryID_To = AppShared.ConvertToInt32(dtSeatBookingData.Rows[0]["CountryID_To"]);

                        ITSCompanySetting.OS_GetExtraValueOnFare = AppShared.ConvertToBoolean(dtSeatBookingData.Rows[0]["OS_GetExtraValueOnFare"]);

                        // ID proof is marked mandatory only when the from and to country IDs
                        // differ. For example, 5 and 5 give false, while 5 and 7 give true.
                        if (CountryID_From == CountryID_To)
                        {
                            ITSCompanySetting.OS_IsCrossStateIDProofMandatory = (1 == 0) ? true : false;
                        }
                        else
                        {
                            ITSCompanySetting.OS_IsCrossStateIDProofMandatory = (1 == 1) ? true : false;
                        }

                        double ACBusServiceTaxPer = AppShared.ConvertToDouble(dtSeatBookingData.Rows[0]["ACBusServiceTaxPer"]);
                        double NonACBusServiceTaxPer = AppShared.ConvertToDouble(dtSeatBookingData.Rows[0]["NonACBusServiceTaxPer"]);

                        DataTable dtOSSetting = new DataTable();
                        // Fallback tax percentages come from the first row of the first table in
                        // ds_Minutes4Route.
                        dtOSSetting = ITSDatabase.ds_Minutes4Route.Tables[0].Copy();
                   
                        // When that settings table has no rows, both service-tax values are left
                        // unchanged, even if the fetched percentages are positive.
                        if (dtOSSetting.Rows.Count > 0)
                        {
                            // A fetched percentage is used only when it is above zero. For
                            // example, a fetched value of 0 falls back to ACBusServiceTax from the
                            // settings row, while 5 is used as it is.
                            if (ACBusServiceTaxPer > 0)
                            {
                                ITS_ServiceTax.IS_ACBusServiceTaxPer = ACBusServiceTaxPer;
                            }
                            else
                            {
                                ITS_ServiceTax.IS_ACBusServiceTaxPer = AppShared.ConvertToDouble(dtOSSetting.Rows[0]["ACBusServiceTax"]);
                            }
                            if (NonACBusServiceTaxPer > 0)
                            {
                                ITS_ServiceTax.IS_NonACBusServiceTaxPer = NonACBusServiceTaxPer;
                            }
                            else
                            {
                                ITS_ServiceTax.IS_NonACBusServiceTaxPer = AppShared.ConvertToDouble(dtOSSetting.Rows[0]["NonAcBusServiceTax"]);
                            }

                        }
                    }
                     
                    //apply color coding only to lime-light color seats
                    if (dtSeatBookingData.Rows.Count > 0)
                    {
                        // The arrangement-aware single-table overload is called here, not the
                        // plain one used by ApplyColorCode.
                        ApplyColorCodeWithArrangement(dtSeatBookingData);
                    }

                    //first convert all the color-code to greenish seats and then apply color-code on already fetched seats
                    if (c819b6d70f14a0e00c643e365363e63e9.Rows.Count > 0)
                    {
                        for (int i = 0; i < c819b6d70f14a0e00c643e365363e63e9.Rows.Count; i += 1)
                        {
                            c819b6d70f14a0e00c643e365363e63e9.Rows[i]["Color"] = 1;
                            c819b6d70f14a0e00c643e365363e63e9.Rows[i]["Status"] = "Empty";
                        }
                    }

                    //take fetched seat and replac with chartDetailsTable.
                    try
                    {
                        for (int i = 0; i < dtSeatBookingData.Rows.Count; i++)
                        {
                            //to exclude the seats that are already shown with lime-lit color
                            DataRow[] drTemp = c819b6d70f14a0e00c643e365363e63e9.Select("CD_SeatCode = " + AppShared.SafeString(dtSeatBookingData.Rows[i]["CD_SeatCode"]) + " AND Color=1");

                            if (drTemp.Length > 0)
                            {

                                int index = c819b6d70f14a0e00c643e365363e63e9.Rows.IndexOf(drTemp[0]);
                                if (AppShared.SafeString(dtSeatBookingData.Rows[i]["TKTM_TicketStatus"]) == "CONFIRM")
                                {
                                    c819b6d70f14a0e00c643e365363e63e9.Rows[index]["Status"] = "CONFIRM";
                                }
                                c819b6d70f14a0e00c643e365363e63e9.Rows[index]["Color"] = dtSeatBookingData.Rows[i]["Color"];
                                c819b6d70f14a0e00c643e365363e63e9.Rows[index]["Color2"] = dtSeatBookingData.Rows[i]["Color2"];
                            }
                        }

                        c819b6d70f14a0e00c643e365363e63e9.DefaultView.Sort = "SeatNoBasedOnArrangement asc";
                        c819b6d70f14a0e00c643e365363e63e9 = c819b6d70f14a0e00c643e365363e63e9.DefaultView.ToTable();
                    }
                    catch
                    {
                    }

                    if (dtSeatBookingData.Rows.Count > 0)
                    {
                        // TotalWaitingCount is read from the first row only, after the merge, and
                        // stays unchanged when no rows were fetched.
                        TotalWaitingCount = AppShared.ConvertToInt32(dtSeatBookingData.Rows[0]["TotalWaitingCount"]);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Booking:Color Code" + ex);
            }


            cef6fc30091a6255656c2b390e537bf2e.BringToFront();

            c485938ca8114cc6ef9da505bc0fd9e1c.BringToFront();
        }
        /// <summary>
        /// Recolours dtChartDetails from paraDtSeatDetails. A seat found in the booking rows
        /// becomes Color 2, a fixed value instead of the fetched colour, and every other seat
        /// becomes Color 1.
        /// </summary>
        protected void ApplyColorCode(DataTable paraDtSeatDetails, DataTable dtChartDetails, bool Price)
        {
            try
            {
                DataTable dt = new DataTable();
                DataSet ds = new DataSet();
                // The arrangement data set is read through AppShared.Decrypt_ReadXml with the
                // argument "0" when XmlSourceMemory is false; otherwise it is a copy of
                // ITSDatabase.ds_BusArrangement.
                if (!AppShared.XmlSourceMemory)
                {
                    ds = AppShared.Decrypt_ReadXml("" + (1 - 1) + "");
                }
                else
                {
                    ds = ITSDatabase.ds_BusArrangement.Copy();
                }
                if (ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0].Copy();
                    if (dt.Rows.Count > 0)
                    {
                        // Keeps only rows for the current main arrangement where
                        // BAM_ArrangementForNoOfRows equals 2.
                        dt.DefaultView.RowFilter = "BAM_ArrangementID = " + c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID + " AND BAM_ArrangementForNoOfRows = " + 2 + "";
                    }
                    dt = dt.DefaultView.ToTable();
                }

                Application.DoEvents();
                ca2b41885861d88445693ad17780bc388(false);
                c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate = DtpDateTime.Value;

                // With no booking rows, nothing is recoloured and dtChartDetails keeps its
                // existing colours.
                if (paraDtSeatDetails.Rows.Count > 0)
                {
                    ApplyColorCode(paraDtSeatDetails);
                    

                    try
                    {
                        // Every chart row is set to Color 1 first, so only seats found below end
                        // as Color 2. Status is not reset here, so an earlier "CONFIRM" stays in
                        // place.
                        for (int i = 0; i < dtChartDetails.Rows.Count; i += 1)
                        {
                            dtChartDetails.Rows[i]["Color"] = 1;
                        }

                        for (int i = 0; i < paraDtSeatDetails.Rows.Count; i += 1)
                        {
                            // This is a linear scan per booked seat that compares seat codes as
                            // strings. The break means only the first chart row with a matching
                            // code is marked. For example, 3 booked seats on a 40-seat chart take
                            // at most 120 comparisons.
                            for (int j = 0; j < dtChartDetails.Rows.Count; j++)
                            {
                                if (AppShared.SafeString(paraDtSeatDetails.Rows[i]["CD_SeatCode"]) == AppShared.SafeString(dtChartDetails.Rows[j]["CD_SeatCode"]))
                                {
                                    if (AppShared.SafeString(paraDtSeatDetails.Rows[i]["TKTM_TicketStatus"]) == "CONFIRM")
                                    {
                                        dtChartDetails.Rows[j]["Status"] = "CONFIRM";
                                    }
                                    dtChartDetails.Rows[j]["Color"] = 2;
                                    break;
                                }
                            }

                        }

                        // Sorts the chart rows by SeatNoBasedOnArrangement in ascending order.
                        dtChartDetails.DefaultView.Sort = "SeatNoBasedOnArrangement asc";
                        dtChartDetails = dtChartDetails.DefaultView.ToTable();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Booking:Color Code" + ex);
            }
        }
    }
}
