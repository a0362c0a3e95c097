/*
 * Copies report template files, and a printer helper program, from a server location into local
 * folders when the session is connected to production, choosing which files to fetch from the
 * user's rights, company and branch. The method first makes sure the local report folder exists
 * and applies the view-reports right. It then runs one long, fixed sequence of downloads: some
 * files are always requested, and others only under a right flag or a company check. The printer
 * program is fetched only when it is missing, and it is then started. An exception that reaches
 * the outer handler ends the method silently, so every file after that point stays unfetched.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Every branch here reads values already held in AppShared and SyteVel, such as rights,
        /// company id, branch id and the XML key table. The set of files fetched therefore depends
        /// on those values being filled in before this call, and nothing is returned to the caller.
        /// </summary>
        public static void Reports_Inquiry()
        {
            // The folder is created only when it is absent, and any error from creating it is
            // ignored, so the method goes on to the downloads either way.
            if (!Directory.Exists(AppShared.ReportFilePath))
            {
                try
                {
                    Directory.CreateDirectory(AppShared.ReportFilePath);
                }
                catch { }
            }

            // The flag is compared with 1 exactly. A stored value of 1 passes true, while 0, 2 or
            // any other number passes false.
            AppShared.SetUserRights(AppShared.UserRightsGA.GA_AllowViewReports == 1 ? true : false);

            try
            {
                // Pending window messages are processed once here. After that, the downloads below
                // run one after another on the calling thread.
                Application.DoEvents();
                // All the downloads, including the printer steps, happen only on the Production
                // connection type. With any other connection type the method does nothing after
                // setting rights.
                if (AppShared.OnDatabase == AppShared.ConnectionType.Production)
                {
                    // Each call joins the same file name onto both the server base and the local
                    // report folder, so the local copy keeps the server's name. For example, a
                    // name value N becomes DownloadReportUrl+N as the source and ReportFilePath+N
                    // as the target. The strings are concatenated with no separator added, so a
                    // separator must already be in the base values or the names.
                    AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSCommonData.ToString(), AppShared.ReportFilePath + AppShared.ITSCommonData.ToString());
                    AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSBookingReport.ToString(), AppShared.ReportFilePath + AppShared.ITSBookingReport.ToString());
                    AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSCommReports.ToString(), AppShared.ReportFilePath + AppShared.ITSCommReports.ToString());
                    // The Boolean results held in these locals are not read anywhere later in the
                    // method.
                    bool bool_DownloadFile = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSCancelBookingReports.ToString(), AppShared.ReportFilePath + AppShared.ITSCancelBookingReports.ToString());

                    // The payment report is fetched only for sessions where SyteVel grants the
                    // set-pending-amount right.
                    if (SyteVel.RightsForSetPendingAmount)
                    {
                        AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSPaymentReport.ToString(), AppShared.ReportFilePath + AppShared.ITSPaymentReport.ToString());
                    }


                    // These templates, from the final report through the listing report, are
                    // requested for every production session regardless of rights.
                    bool bool_DownloadFile2 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSFinalReport.ToString(), AppShared.ReportFilePath + AppShared.ITSFinalReport.ToString());
                    bool bool_DownloadFile3 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSSeatingReport.ToString(), AppShared.ReportFilePath + AppShared.ITSSeatingReport.ToString());
                    bool bool_DownloadFile4 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRouteReports.ToString(), AppShared.ReportFilePath + AppShared.ITSRouteReports.ToString());
                    bool bool_DownloadFile5 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSStaffReport.ToString(), AppShared.ReportFilePath + AppShared.ITSStaffReport.ToString());
                    bool bool_DownloadFile6 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSBranchWiseReports.ToString(), AppShared.ReportFilePath + AppShared.ITSBranchWiseReports.ToString());
                    bool bool_DownloadFile7 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSCounterWiseReports.ToString(), AppShared.ReportFilePath + AppShared.ITSCounterWiseReports.ToString());
                    bool bool_DownloadFile8 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSPackageReports.ToString(), AppShared.ReportFilePath + AppShared.ITSPackageReports.ToString());
                    bool bool_DownloadFile9 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSGFReports.ToString(), AppShared.ReportFilePath + AppShared.ITSGFReports.ToString());
                    AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSETicketReports.ToString(), AppShared.ReportFilePath + AppShared.ITSETicketReports.ToString());
                    bool bool_DownloadFile10 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSVehicleReports.ToString(), AppShared.ReportFilePath + AppShared.ITSVehicleReports.ToString());
                    bool bool_DownloadFile11 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSReportOptionMenu.ToString(), AppShared.ReportFilePath + AppShared.ITSReportOptionMenu.ToString());
                    bool bool_DownloadFile12 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSBranchDepartureBookingReport.ToString(), AppShared.ReportFilePath + AppShared.ITSBranchDepartureBookingReport.ToString());
                    AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSListingReport.ToString(), AppShared.ReportFilePath + AppShared.ITSListingReport.ToString());

                    // Each route report below is gated by its own flag in the reports-view rights,
                    // so a user without that flag never gets the matching file locally.
                    if (AppShared.UserRightsForReportsView.AllowRouteDepartureReport)
                    {
                        AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRouteDepartureReports.ToString(), AppShared.ReportFilePath + AppShared.ITSRouteDepartureReports.ToString());
                    }
                    if (AppShared.UserRightsForReportsView.AllowRouteMEMO)
                    {
                        bool bool_DownloadFile24 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRouteTimeBookingMemo.ToString(), AppShared.ReportFilePath + AppShared.ITSRouteTimeBookingMemo.ToString());
                    }

                    // Only one branch of this chain runs, and the company checks are tested before
                    // the amenities flag. For example, a session whose company id equals
                    // COMPANY_ID_MIVETRA gets only ITSGarteTia, even if OS_AllowToSetAmenities is
                    // true. The ITSBill file is fetched only when none of the three company ids
                    // match and the amenities flag is false.
                    if (AppShared.Company_Id_Session == AppConstants.COMPANY_ID_ZENBELOR)
                    {
                        AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSTordaBex.ToString(), AppShared.ReportFilePath + AppShared.ITSTordaBex.ToString());
                    }
                    else if (AppShared.Company_Id_Session == AppConstants.COMPANY_ID_MIVETRA)
                    {
                        bool bool_DownloadFile15 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSGarteTia.ToString(), AppShared.ReportFilePath + AppShared.ITSGarteTia.ToString());
                    }
                    else if (AppShared.Company_Id_Session == AppConstants.COMPANY_ID_ALRERIX)
                    {
                        bool bool_DownloadFile16 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSAlreRix.ToString(), AppShared.ReportFilePath + AppShared.ITSAlreRix.ToString());
                    }
                    else if (SyteVel.OS_AllowToSetAmenities)
                    {
                        bool bool_DownloadFile17 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSGalleto.ToString(), AppShared.ReportFilePath + AppShared.ITSGalleto.ToString());
                    }
                    else
                    {
                        bool bool_DownloadFile18 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSBill.ToString(), AppShared.ReportFilePath + AppShared.ITSBill.ToString());
                    }

                    // The parcel detail template depends on the parcel-detail display setting and
                    // not on a reports-view right.
                    if (AppShared.IsShowParcelDetail)
                    {
                        bool bool_DownloadFile25 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSParcelDetailsReports.ToString(), AppShared.ReportFilePath + AppShared.ITSParcelDetailsReports.ToString());
                    }

                    // The manifest sheet is requested unconditionally, after the company-specific
                    // bill or template choice above.
                    bool bool_DownloadFile19 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSManifestSheetReport.ToString(), AppShared.ReportFilePath + AppShared.ITSManifestSheetReport.ToString());

                    // The petrol pump flag is turned into a bool through ConvertToBoolean rather
                    // than compared with 1 as on the rights line above. When the flag is set, all
                    // three fuel station templates are fetched together.
                    if (AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowPetrolPumpModule))
                    {
                        bool bool_DownloadFile20 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITS_PP_Ticket.ToString(), AppShared.ReportFilePath + AppShared.ITS_PP_Ticket.ToString());
                        bool bool_DownloadFile21 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITS_FuelStation.ToString(), AppShared.ReportFilePath + AppShared.ITS_FuelStation.ToString());
                        bool bool_DownloadFile22 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITS_VehicleGateIN.ToString(), AppShared.ReportFilePath + AppShared.ITS_VehicleGateIN.ToString());
                    }

                    // The branch ticket names are built from the current branch id. For example,
                    // Branch_Id 7 gives "\ITS_Bookings_BranchTicket7.rpt" and
                    // "\MA_CommonData_BranchTicket7.rpt", appended to both the server base and the
                    // local report folder. Each branch therefore has its own pair of files.
                    if (AppShared.IsPrintBranchTicket)
                    {
                        AppShared.DownloadFile(AppShared.DownloadReportUrl + @"\ITS_Bookings_BranchTicket" + AppShared.Branch_Id + ".rpt", AppShared.ReportFilePath + @"\ITS_Bookings_BranchTicket" + AppShared.Branch_Id + ".rpt");
                        AppShared.DownloadFile(AppShared.DownloadReportUrl + @"\MA_CommonData_BranchTicket" + AppShared.Branch_Id + ".rpt", AppShared.ReportFilePath + @"\MA_CommonData_BranchTicket" + AppShared.Branch_Id + ".rpt");
                    }


                    // The pickup-wise inquiry right brings both the reservation listing file and
                    // its summary file as a pair.
                    if (AppShared.UserRightsForReportsView.AllowPickupWiseInquiry)
                    {
                        AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSReservationListingReport.ToString(), AppShared.ReportFilePath + AppShared.ITSReservationListingReport.ToString());
                        AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSReservationListingSummaryReport.ToString(), AppShared.ReportFilePath + AppShared.ITSReservationListingSummaryReport.ToString());
                    }
                    if (AppShared.UserRightsForReportsView.AllowMainRouteWisePassengerDetails)
                    {
                        bool bool_DownloadFile52 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAMainRouteWisePassengerDetails.ToString(), AppShared.ReportFilePath + AppShared.ITSRAMainRouteWisePassengerDetails.ToString());
                    }
                    // The route chart file is gated by AllowRouteTimeBookingMemo, which is a
                    // different flag from AllowRouteMEMO used for the route time booking memo
                    // above.
                    if (AppShared.UserRightsForReportsView.AllowRouteTimeBookingMemo)
                    {
                        bool bool_DownloadFile55 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRA_RouteChart.ToString(), AppShared.ReportFilePath + AppShared.ITSRA_RouteChart.ToString());
                    }
                    if (AppShared.UserRightsForReportsView.AllowCityWiseSeatChartReport)
                    {
                        bool bool_DownloadFile56 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRA_CityWiseSeatChart.ToString(), AppShared.ReportFilePath + AppShared.ITSRA_CityWiseSeatChart.ToString());
                    }
                    if (AppShared.UserRightsForReportsView.RA_PNRWiseAmenities)
                    {
                        bool bool_DownloadFile57 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRA_PNRWiseAmenities.ToString(), AppShared.ReportFilePath + AppShared.ITSRA_PNRWiseAmenities.ToString());
                    }
                    if (AppShared.UserRightsForReportsView.RA_RoutePickupDropChart)
                    {
                        bool bool_DownloadFile60 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRACityChart.ToString(), AppShared.ReportFilePath + AppShared.ITSRACityChart.ToString());
                    }
                    if (AppShared.UserRightsForReportsView.RA_DailyRouteTimeWiseMemo)
                    {
                        bool bool_DownloadFile61 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRADailyRouteTimeWiseMemo.ToString(), AppShared.ReportFilePath + AppShared.ITSRADailyRouteTimeWiseMemo.ToString());
                    }
                    if (AppShared.UserRightsForReportsView.RA_FutureBookingGraph)
                    {
                        bool bool_DownloadFile63 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRA_FutureBookingGraph.ToString(), AppShared.ReportFilePath + AppShared.ITSRA_FutureBookingGraph.ToString());
                    }
                    if (AppShared.UserRightsForReportsView.RA_CityPickupDropWisechart)
                    {
                        bool bool_DownloadFile65 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRA_CityPickupDropWisechart.ToString(), AppShared.ReportFilePath + AppShared.ITSRA_CityPickupDropWisechart.ToString());
                    }


                    // The agent booking history and agent departure templates are always requested
                    // on production, with no right check.
                    bool bool_DownloadFile26 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAAgentBookingHistory.ToString(), AppShared.ReportFilePath + AppShared.ITSRAAgentBookingHistory.ToString());
                    AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAAgentDepartureReport.ToString(), AppShared.ReportFilePath + AppShared.ITSRAAgentDepartureReport.ToString());

                    // This outstation booking template is fetched when the company id equals
                    // either of the two listed ids.
                    if (AppShared.Company_Id_Session == AppConstants.COMPANY_ID_RGE || AppShared.Company_Id_Session == AppConstants.COMPANY_ID_EXPERT)
                    {
                        bool bool_DownloadFile64 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAOutWardOutsatationBooking.ToString(), AppShared.ReportFilePath + AppShared.ITSRAOutWardOutsatationBooking.ToString());
                    }

                    // The printer program goes into the application's base directory, not the
                    // report folder, and is downloaded only when no file exists there. An existing
                    // copy is never replaced by this step.
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + AppShared.ITSPrinterExe.ToString()))
                    {
                        AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSPrinterExe.ToString(), AppDomain.CurrentDomain.BaseDirectory + AppShared.ITSPrinterExe.ToString());
                    }

                    // This second printer file is separate from the one checked above. Its path is
                    // the base directory joined with ITSPrinterFileName, and it is the file whose
                    // version is compared and which gets launched.
                    string startUpPath = AppDomain.CurrentDomain.BaseDirectory + AppShared.ITSPrinterFileName;
                    // This repeats the production check already done for the whole block, so
                    // inside this block it is always true.
                    if (AppShared.OnDatabase == AppShared.ConnectionType.Production)
                    {
                        // The printer program is managed only for users with the parcel booking
                        // right. For everyone else it is neither fetched nor started.
                        if (AppShared.UserRightsBoooking.ISParcelBooking)
                        {
                            // An empty printer file name skips the whole step. Without this check,
                            // startUpPath would be just the base directory.
                            if (AppShared.ITSPrinterFileName != "")
                            {
                                // When the file is missing it is downloaded and then started right
                                // away, with no version comparison.
                                if (!File.Exists(startUpPath))
                                {
                                    AppShared.DownloadFile(AppShared.ITSPrinterdownloadUrl + AppShared.ITSPrinterFileName, startUpPath);

                                    OpenApplication(startUpPath);
                                }
                                else
                                {
                                    // The local version string is read from the file's version
                                    // resource. FileVersionInfo reports null when the file has no
                                    // version information, and a null never equals the server
                                    // string, so such a file is always fetched again.
                                    System.Diagnostics.FileVersionInfo myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(startUpPath);
                                    string String_Version_Main = myFileVersionInfo.FileVersion;

                                    // The server version is taken from the first row of
                                    // tbl_XMLKey. If that table has no rows, the lookup throws,
                                    // and the outer empty handler ends the method, skipping every
                                    // download after this point.
                                    string String_Version_Server = AppShared.tbl_XMLKey.Rows[0]["PrinterVersion"].ToString();

                                    if (String_Version_Main != String_Version_Server)
                                    {

                                        // Errors during this re-download and launch are logged and
                                        // then passed over. Unlike errors elsewhere, they do not
                                        // stop the report downloads that follow.
                                        try
                                        {
                                            AppShared.DownloadFile(AppShared.ITSPrinterdownloadUrl + AppShared.ITSPrinterFileName, startUpPath);
                                            OpenApplication(startUpPath);
                                        }
                                        catch (Exception ex)
                                        {
                                            AppShared.SetErrorLog("Error occuerd while updating printer version : " + ex.ToString());
                                        }

                                    }
                                }
                            }
                        }
                    }

                    // Both branches fetch the GaldaNia summary file. The three listed company ids
                    // get the GaldaNia detail file, and all other companies get the standard
                    // detail file paired with that same summary.
                    if (AppShared.UserRightsForReportsView.RA_ReservationDetailReport_Amount)
                    {
                        if (AppShared.Company_Id_Session == AppConstants.COMPANY_ID_GALDANIA || AppShared.Company_Id_Session == AppConstants.COMPANY_ID_BELVATIA || AppShared.Company_Id_Session == AppConstants.COMPANY_ID_ALDAZA)
                        {
                            bool bool_DownloadFile67 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAGaldaNiaReservationDetailReport.ToString(), AppShared.ReportFilePath + AppShared.ITSRAGaldaNiaReservationDetailReport.ToString());
                            bool bool_DownloadFile68 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAGaldaNiaReservationDetailReportSummary.ToString(), AppShared.ReportFilePath + AppShared.ITSRAGaldaNiaReservationDetailReportSummary.ToString());
                        }
                        else
                        {
                            bool bool_DownloadFile66 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAReservationDetailReport.ToString(), AppShared.ReportFilePath + AppShared.ITSRAReservationDetailReport.ToString());
                            bool bool_DownloadFile67 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAGaldaNiaReservationDetailReportSummary.ToString(), AppShared.ReportFilePath + AppShared.ITSRAGaldaNiaReservationDetailReportSummary.ToString());
                        }
                    }
                    // If both this right and the amount right above are set,
                    // ITSRAReservationDetailReport can be requested a second time to the same
                    // local path. This right also adds the standard summary file.
                    if (AppShared.UserRightsForReportsView.RA_ReservationDetailsReport_Summary)
                    {
                        bool bool_DownloadFile69 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAReservationDetailReport.ToString(), AppShared.ReportFilePath + AppShared.ITSRAReservationDetailReport.ToString());
                        bool bool_DownloadFile70 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAReservationDetailReportSummary.ToString(), AppShared.ReportFilePath + AppShared.ITSRAReservationDetailReportSummary.ToString());
                    }
                    if (AppShared.UserRightsForReportsView.RA_ViaCityReport)
                    {
                        bool bool_DownloadFile54 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAViaCity.ToString(), AppShared.ReportFilePath + AppShared.ITSRAViaCity.ToString());
                    }
                    if (AppShared.UserRightsForReportsView.RA_BranchOnWardReport)
                    {
                        bool bool_DownloadFile45 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRABranchOnWardReport.ToString(), AppShared.ReportFilePath + AppShared.ITSRABranchOnWardReport.ToString());
                    }
                    if (AppShared.UserRightsForReportsView.RA_LetestBookingReport)
                    {
                        bool bool_DownloadFile38 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRALetestBookingReport.ToString(), AppShared.ReportFilePath + AppShared.ITSRALetestBookingReport.ToString());
                    }

                    // The passenger pickup-drop chart has its own right, separate from the route
                    // and city pickup-drop charts gated above.
                    if (AppShared.UserRightsForReportsView.RA_PassengerPickupDropChart)
                    {
                        bool bool_DownloadFile56 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAPassengerChart.ToString(), AppShared.ReportFilePath + AppShared.ITSRAPassengerChart.ToString());
                    }
                    // With the passenger-list right, the RGE company id gets the "AA" variant of
                    // the template, and every other company gets the standard passenger list file.
                    if (AppShared.UserRightsForReportsView.RA_PassengerList)
                    {
                        if (AppShared.Company_Id_Session == AppConstants.COMPANY_ID_RGE)
                        {
                            bool bool_DownloadFile59 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAAllPassengerListReportAA.ToString(), AppShared.ReportFilePath + AppShared.ITSRAAllPassengerListReportAA.ToString());
                        }
                        else
                        {
                            bool bool_DownloadFile62 = AppShared.DownloadFile(AppShared.DownloadReportUrl + AppShared.ITSRAAllPassengerListReport.ToString(), AppShared.ReportFilePath + AppShared.ITSRAAllPassengerListReport.ToString());
                        }
                    }
                }
            }
            catch { }
        }


    }
}
