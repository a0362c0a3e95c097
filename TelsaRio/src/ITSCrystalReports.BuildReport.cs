/*
 * Builds and shows, in one pass of a form timer, whichever Crystal Reports view
 * ReportEnum.ReportValue selects, using CrystalViewer as the display. Most branches follow the
 * same path: pick a .rpt template under AppShared.ReportFilePath (by company id, user right or a
 * flag in the first data row), download it from AppShared.DownloadReportUrl when it is not on
 * disk, query ITSDatabase with schedule values from ReportEnum and session values from AppShared,
 * reshape some columns in place, then bind the tables to the report and its named subreports. Some
 * branches end early on an empty result with a message in lbl_processing. Several branches also
 * set form fields such as group-name tables, display flags and the print button. Any exception is
 * logged and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSCrystalReports : Form
    {
        #region Form Event
        /// <summary>
        /// Runs the whole report build inside one timer tick, so the form can appear before the
        /// slow download and database work starts. All work below runs on the UI thread. Only the
        /// Application.DoEvents calls let the labels, wait bar and progress panel repaint between
        /// the long steps.
        /// </summary>
        private void tmr_load_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes the tick run once. Without it the interval could fire
            // again while DoEvents is pumping messages, and the report would be rebuilt in the
            // middle of this call.
            tmr_load.Stop();
            // The progress panel is started before any long work, and the DoEvents right after it
            // lets Windows paint the panel. Nothing else yields the UI thread until the next
            // DoEvents.
            progressPanel1.Start();         // Start Panel
            Application.DoEvents();

            // Sets the starting UI state for every branch. The wait bar shows. The status label
            // stays hidden until a download or an empty-result message needs it. The print button
            // stays hidden unless a branch turns it on.
            pbrPleaseWait.Visible = true;
            lbl_processing.Visible = false;
            btnPrintReport.Visible = false;

            // All branches sit in one try block. An exception from a download, a query, a column
            // lookup by name or a Crystal call jumps to the catch at the end, which logs it and
            // closes the form.
            try
            {
                // The first dispatch chain opens with a test against the literal 0. Later tests in
                // the chain compare against cast SelectedReportEnum members.
                if (ReportEnum.ReportValue == 0)
                {
                    #region CityPickUp
                    // Both names start empty. They get the city pickup template only when
                    // ReportValue also matches SelectedReportEnum.CityPickUp. reportFilesName is
                    // the name appended to the download URL, and filePath is the local copy under
                    // ReportFilePath.
                    string reportFilesName = String.Empty;
                    string filePath = string.Empty;

                    // Download the report file from the web when it is missing
                    if (ReportEnum.ReportValue == (int)SelectedReportEnum.CityPickUp)
                    {
                        reportFilesName = ReportFileNames.CITYPICKUP_REPORT;
                        filePath = AppShared.ReportFilePath + ReportFileNames.CITYPICKUP_REPORT;
                    }

                    // Shows the download pattern repeated in most branches. A waiting message is
                    // shown and painted. The template is fetched from DownloadReportUrl plus its
                    // file name into filePath. Then the message is hidden again.
                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();

                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + reportFilesName, filePath);

                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }
                    // The journey start date is turned into text with Constants.DateFormat and
                    // passed to the query as a string. Every branch formats it the same way, so
                    // changing that constant changes the date text sent by all the queries.
                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // Fetches the pickup rows for the chosen schedule. Schedule values come from
                    // ReportEnum (company, cities, route, route time, start and city times,
                    // arrangement, same-day flag). Session values come from AppShared (session
                    // company, branch city, branch user).
                    DataTable tblCityPickup = ITSDatabase.FetchCityPickUp(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                                                            ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, ReportEnum.JM_JourneyStartTime, ReportEnum.JM_JourneyCityTime,
                                                            Constants.IsCompanyUse, ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    // An empty result stops here. The label says why and the wait bar hides. The
                    // return leaves the viewer without a new report source. This path does not go
                    // through the catch, so the form stays open.
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "PickUp Drop Time Wise Memo don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    // The first row decides the template for the whole table. When its
                    // IsShowReportGWise value, converted to int, equals
                    // AppShared.AllowToShowReportGWiseTrue, the group-wise layout replaces the
                    // plain one for both the local path and the download name.
                    if (AppShared.ConvertToInt32(tblCityPickup.Rows[0]["IsShowReportGWise"]) == AppShared.AllowToShowReportGWiseTrue)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.CITYPICKUP_REPORT_GWISE;
                        reportFilesName = ReportFileNames.CITYPICKUP_REPORT_GWISE;
                    }

                    // The existence check runs a second time because the group-wise switch above
                    // may point at a template that is not on disk yet, even when the plain one was
                    // already there.
                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();

                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + reportFilesName, filePath);

                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    // Setting FileName on a new ReportDocument points it at the local .rpt. The
                    // data source and printer name are set on this object before it is handed to
                    // the viewer.
                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    // Each row is reshaped in place before binding, so the report sees the joined
                    // Details text and the multi-line PickupDetails.
                    for (int i = 0; i < tblCityPickup.Rows.Count; i++)
                    {
                        // Appends the timing text to Details after a slash. For example, Details
                        // 'Stand A' with PSI_RTimmingStr '21:30' becomes 'Stand A / 21:30'. A
                        // DBNull timing turns into empty text, so the result then ends with ' / '.
                        tblCityPickup.Rows[i]["Details"] = tblCityPickup.Rows[i]["Details"].ToString() + " / " + tblCityPickup.Rows[i]["PSI_RTimmingStr"].ToString();

                        // Remove ',' from the start and end of PickupDetails
                        string PickupDetails = tblCityPickup.Rows[i]["PickupDetails"].ToString();

                        // Strips at most one leading and one trailing comma. ',A,B,' becomes
                        // 'A,B'. ',,A' keeps one comma, and the Replace below turns that comma
                        // into an empty first line.
                        if (PickupDetails.StartsWith(","))
                        {
                            PickupDetails = PickupDetails.Substring(1);
                        }

                        if (PickupDetails.EndsWith(","))
                        {
                            PickupDetails = PickupDetails.Remove(PickupDetails.Length - 1).ToString();
                        }

                        PickupDetails = PickupDetails.Replace(",", System.Environment.NewLine); // Display each operator on its own line
                        tblCityPickup.Rows[i]["PickupDetails"] = PickupDetails;
                    }
                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    // A new PrintDocument starts with the system default printer in its
                    // PrinterSettings. Reading PrinterName copies that default name into the
                    // report's print options, so printing from the viewer targets the default
                    // printer.
                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    // Assigning the document as the viewer's ReportSource and refreshing makes the
                    // report render in the form. Print and export then go through CrystalViewer,
                    // whose buttons some branches show or hide.
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                    #endregion CityPickUp
                }
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.SubRoute)
                {
                    #region SubRoute

                    // Here the template is fixed, so the sub-route branch downloads it before the
                    // query, and no second existence check is needed.
                    string filePath = String.Empty;
                    string fileName = String.Empty;

                    filePath = AppShared.ReportFilePath + ReportFileNames.SUB_ROUTE_REPORT_NEW;
                    fileName = ReportFileNames.SUB_ROUTE_REPORT_NEW;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + fileName, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    DataTable tblCityPickup = new DataTable();
                    // The query result replaces the DataTable created just above. The loop below
                    // reads Details, PSI_RTimmingStr and PickupDetails by name. A result without
                    // any of these columns throws, which ends in the catch and closes the form.
                    tblCityPickup = ITSDatabase.GetSubRouteWiseCollection(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                                                            ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, ReportEnum.JM_JourneyStartTime, ReportEnum.JM_JourneyCityTime,
                                                            Constants.IsCompanyUse, ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    // When the sub-route collection has no rows, the branch stops with its own
                    // message. No report source is set.
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "SubRoute Time Wise Collection don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    // Reshapes each row the same way as the city pickup branch. Details gets ' / '
                    // plus the timing. PickupDetails loses one leading and one trailing comma, and
                    // each remaining comma becomes a line break. For example, ',X,Y' becomes X and
                    // Y on two lines.
                    for (int i = 0; i < tblCityPickup.Rows.Count; i++)
                    {
                        tblCityPickup.Rows[i]["Details"] = tblCityPickup.Rows[i]["Details"].ToString() + " / " + tblCityPickup.Rows[i]["PSI_RTimmingStr"].ToString();

                        // Remove ',' from the start and end of PickupDetails
                        string PickupDetails = tblCityPickup.Rows[i]["PickupDetails"].ToString();
                        if (PickupDetails.StartsWith(","))
                        {
                            PickupDetails = PickupDetails.Substring(1);
                        }
                        if (PickupDetails.EndsWith(","))
                        {
                            PickupDetails = PickupDetails.Remove(PickupDetails.Length - 1).ToString();
                        }
                        PickupDetails = PickupDetails.Replace(",", System.Environment.NewLine); // Display each operator on its own line

                        tblCityPickup.Rows[i]["PickupDetails"] = PickupDetails;
                    }

                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;

                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                    #endregion SubRoute
                }
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.UpDown)
                {

                    #region UpDown Date Report
                    // UpDown starts from the normal collection template. A user with
                    // SyteVel.RightsForSetPendingAmount gets the pending-amount template instead.
                    // The same flag also picks the query below and decides whether the two
                    // subreports are filled.
                    string filePath = AppShared.ReportFilePath + ReportFileNames.UPDOWN_REPORT;
                    string fileName = ReportFileNames.UPDOWN_REPORT;

                    if (SyteVel.RightsForSetPendingAmount)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.UPDOWN_REPORT_PENDING;
                        fileName = ReportFileNames.UPDOWN_REPORT_PENDING;
                    }

                    // The existence check runs after the pending switch, so the template actually
                    // used is the one fetched when absent.
                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + fileName, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    DataTable tblCityPickup = new DataTable();
                    DataTable tblBranchUserWiseRefund = new DataTable();
                    DataTable tblBranchUserWiseAgentRecharge = new DataTable();

                    // With the pending right, only the main table is fetched through the _RP
                    // query. Without it, the plain collection, agent recharge and refund tables
                    // are all loaded for AsonDate, the branch, the branch user and the session
                    // company.
                    if (SyteVel.RightsForSetPendingAmount)
                    {
                        tblCityPickup = ITSDatabase.GetBranchUserWiseCollectionData_RP(AsonDate, AppShared.Branch_Id, AppShared.Branch_User_Id, AppShared.Company_Id_Session);
                    }
                    else
                    {
                        tblCityPickup = ITSDatabase.GetBranchUserWiseCollectionData(AsonDate, AppShared.Branch_Id, AppShared.Branch_User_Id, AppShared.Company_Id_Session);
                        tblBranchUserWiseAgentRecharge = ITSDatabase.GetBranchUserWiseAgentRechargeData(AsonDate, AppShared.Branch_Id, AppShared.Branch_User_Id, AppShared.Company_Id_Session);
                        tblBranchUserWiseRefund = ITSDatabase.GetBranchUserWiseRefundData(AsonDate, AppShared.Branch_Id, AppShared.Branch_User_Id, AppShared.Company_Id_Session);
                    }

                    // Users without GA_AllowToPrintCollectionReport lose the viewer's print and
                    // export buttons. For users with the right, nothing here turns the buttons on,
                    // so they keep their current state.
                    if (!(AppShared.UserRightsGA.GA_AllowToPrintCollectionReport))
                    {
                        CrystalViewer.ShowPrintButton = false;
                        CrystalViewer.ShowExportButton = false;
                    }

                    // The main table is bound before any subreport is opened, so the subreports
                    // are opened on a document that already has its main data.
                    rptMemo.SetDataSource(tblCityPickup);

                    // Only the non-pending template gets the refund and agent recharge subreports.
                    // OpenSubreport looks each one up by the name held in Constants, so those
                    // names have to match subreports inside that template.
                    if (!SyteVel.RightsForSetPendingAmount)
                    {
                        ReportDocument tblRefund = new ReportDocument();
                        // The object created on the line above is replaced at once by the one
                        // OpenSubreport returns. SetDataSource on the returned object fills that
                        // subreport inside rptMemo.
                        tblRefund = (ReportDocument)rptMemo.OpenSubreport(Constants.UpDownSubReportRefundName);
                        tblRefund.SetDataSource(tblBranchUserWiseRefund);

                        ReportDocument tblAgentRecharge = new ReportDocument();
                        tblAgentRecharge = (ReportDocument)rptMemo.OpenSubreport(Constants.UpDownSubReportAgentRechargeName);
                        tblAgentRecharge.SetDataSource(tblBranchUserWiseAgentRecharge);

                        // The printer, viewer, refresh and Load steps are the same in both arms.
                        // The arms differ only in the subreport binding above.
                        PrintDocument pd1 = new PrintDocument();
                        string defaultPrinter = pd1.PrinterSettings.PrinterName;

                        rptMemo.PrintOptions.PrinterName = defaultPrinter;
                        CrystalViewer.ReportSource = rptMemo;
                        CrystalViewer.Refresh();

                        rptMemo.Load(filePath);
                    }
                    else
                    {
                        PrintDocument pd = new PrintDocument();
                        string defaultPrinter = pd.PrinterSettings.PrinterName;

                        rptMemo.PrintOptions.PrinterName = defaultPrinter;
                        CrystalViewer.ReportSource = rptMemo;
                        CrystalViewer.Refresh();

                        rptMemo.Load(filePath);
                    }
                    // In this branch the wait bar is hidden after the report is shown. Most other
                    // branches hide it before binding.
                    pbrPleaseWait.Visible = false;
                    #endregion UpDown Date Report                                      
                }
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.Ticket)
                {
                    #region Ticket Print
                    // Tickets pick their template in layers. First a default, then company ids
                    // checked before the query, then two more company ids after the query, and
                    // last the first row's IsShowReportMNWise flag, which overrides every earlier
                    // choice.
                    string filePath = String.Empty;
                    string fileName = String.Empty;

                    filePath = AppShared.ReportFilePath + ReportFileNames.SEAT_NUMBER_WISE_REPORT;
                    fileName = ReportFileNames.SEAT_NUMBER_WISE_REPORT;

                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_RalvalioTravels)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BUS_TICKET_REPORT_RALVALIO;
                        fileName = ReportFileNames.BUS_TICKET_REPORT_RALVALIO;
                    }
                    else if (ReportEnum.CM_CompanyID == AppShared.Company_Id_Vallarel)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BUS_TICKET_REPORT_VALLAREL;
                        fileName = ReportFileNames.BUS_TICKET_REPORT_VALLAREL;
                    }
                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    DataTable tblSeatNo = new DataTable();
                    DataTable tblTicketWiseAdditional = new DataTable();

                    // One company id uses the seat-number-wise query plus a second table for the
                    // ticket-wise additional subreport. Every other company uses the seat number
                    // chart query, and tblTicketWiseAdditional stays the empty table created
                    // above.
                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_RalvalioTravels)
                    {
                        tblSeatNo = ITSDatabase.FetchSEAT_NUMBER_WISEReport(
                            ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RM_RouteID,
                            ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                            AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                        tblTicketWiseAdditional = ITSDatabase.FetchPassengerBooking_SubReport(
                            ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                            ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                            AsonDate, 0, 0, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);
                    }
                    else
                    {
                        // AsonDate is formatted again with the same format and value, so it holds
                        // the same string as before the if.
                        AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                        tblSeatNo = ITSDatabase.GetSeatNumberWiseChartData(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate,
                                                                ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                                                                ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, ReportEnum.JM_JourneyStartTime, ReportEnum.JM_JourneyCityTime,
                                                                ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);
                    }

                    // No seat rows means no ticket. The message is shown and the branch stops
                    // before any template is downloaded or loaded.
                    if (tblSeatNo.Rows.Count == 0)
                    {
                        lbl_processing.Text = "SeatNumber  Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;

                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    // These company checks run after the query, so they can replace a template
                    // picked before it. The MN-wise check next can in turn replace them.
                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_Fenbedor)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BUS_TICKET_REPORT_PRINOMEX;
                        fileName = ReportFileNames.BUS_TICKET_REPORT_PRINOMEX;
                    }
                    else if (ReportEnum.CM_CompanyID == AppShared.Company_Id_JalnoDor)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BUS_TICKET_REPORT_JALNODOR;
                        fileName = ReportFileNames.BUS_TICKET_REPORT_JALNODOR;
                    }

                    // Reads the flag from the first row only. It uses the same
                    // AllowToShowReportGWiseTrue constant as the group-wise checks in the memo
                    // branches.
                    if (AppShared.ConvertToInt32(tblSeatNo.Rows[0]["IsShowReportMNWise"]) == AppShared.AllowToShowReportGWiseTrue)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BUS_TICKET_REPORT_MNWISE;
                        fileName = ReportFileNames.BUS_TICKET_REPORT_MNWISE;
                    }

                    // The existence check runs only after every override, so only the final
                    // template is downloaded. Templates chosen and then replaced are never
                    // fetched.
                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + fileName, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;
                    // The seat table is bound right after the document is created, before the
                    // optional subreport is opened.
                    rptMemo.SetDataSource(tblSeatNo);

                    // The additional subreport is filled only for the same company id that loaded
                    // tblTicketWiseAdditional. Other ticket templates are never asked for
                    // Constants.SubReportname here.
                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_RalvalioTravels)
                    {
                        ReportDocument localtblTicketWiseAdditional = new ReportDocument();
                        localtblTicketWiseAdditional = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportname);
                        localtblTicketWiseAdditional.SetDataSource(tblTicketWiseAdditional);
                    }

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;

                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                    pbrPleaseWait.Visible = false;

                    #endregion Ticket Print
                }
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.PassengerListReport)
                {
                    #region Passenger List Print

                    // This branch hides the wait bar at once, before the download and queries.
                    // During the wait only the status label gives feedback.
                    pbrPleaseWait.Visible = false;

                    // The three tables start empty. dtSet stays empty unless the DataSet query
                    // runs, and tblAdditional is always replaced by the query below.
                    System.Data.DataTable dtBus = new System.Data.DataTable();
                    System.Data.DataTable dtSet = new System.Data.DataTable();
                    System.Data.DataTable tblAdditional = new System.Data.DataTable();

                    string filePath = AppShared.ReportFilePath + ReportFileNames.PASSENGER_LIST_REPORT;
                    string fileName = ReportFileNames.PASSENGER_LIST_REPORT;


                    // Template precedence here is later wins: the company-pair and Vallarel
                    // overrides below replace this one.
                    Boolean isDownload = CommonFormSettings.isDownloaded_AllowPassengerHstatus(ReportEnum.CM_CompanyID);
                    if (isDownload)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.PASSENGER_LIST_REPORT_Alnomex;
                        fileName = ReportFileNames.PASSENGER_LIST_REPORT_Alnomex;
                    }


                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_ZenleTixRoadways || ReportEnum.CM_CompanyID == AppShared.Company_Id_RalvalioTravels)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.PASSENGER_LIST_REPORT173;
                        fileName = ReportFileNames.PASSENGER_LIST_REPORT173;
                    }


                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_Vallarel)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.PASSENGER_LIST_REPORT_VALLAREL;
                        fileName = ReportFileNames.PASSENGER_LIST_REPORT_VALLAREL;
                    }

                    // The check runs after all template overrides above, so the file downloaded,
                    // when absent, is the final choice. fileName and filePath are kept in step for
                    // that reason.
                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();

                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + fileName, filePath);

                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    // With the AllowBSPrintButton right, the viewer's print and export buttons
                    // follow ReportEnum.BusSchedule. Without the right they are left as they are.
                    if (AppShared.UserRightsGA.AllowBSPrintButton)
                    {
                        CrystalViewer.ShowPrintButton = ReportEnum.BusSchedule;
                        CrystalViewer.ShowExportButton = ReportEnum.BusSchedule;
                    }

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);


                    // For the two company ids that also use the 173 template, the query returns a
                    // DataSet. Table 0 is the booking list and table 1 feeds the passenger names
                    // subreport. Copy gives each its own DataTable. Other companies get one table,
                    // and dtSet stays empty.
                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_ZenleTixRoadways || ReportEnum.CM_CompanyID == AppShared.Company_Id_RalvalioTravels)
                    {
                        DataSet ds1 = ITSDatabase.FetchPassengerBookingReport173(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RM_RouteID,
                            ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                            AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                        dtBus = ds1.Tables[0].Copy();
                        dtSet = ds1.Tables[1].Copy();
                    }
                    else
                    {
                        dtBus = ITSDatabase.FetchPassengerBookingReport(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RM_RouteID,
                            ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                            AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);
                    }


                    // The ticket-wise additional rows are fetched for every company. They are
                    // bound below to the subreport named Constants.SubReportname.
                    tblAdditional = ITSDatabase.FetchPassengerBooking_SubReport(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session,
                        ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        AsonDate, 0, 0, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    DataTable tblParcel = new DataTable();


                    // Parcel rows are fetched only when AppShared.IsShowParcelDetail is on.
                    // Otherwise tblParcel stays the empty table created above.
                    if (AppShared.IsShowParcelDetail)
                    {
                        tblParcel = ITSDatabase.Get_ScheduleWiseParcelDetail(ReportEnum.CM_CompanyID, ReportEnum.JM_JourneyStartDate, ReportEnum.RM_RouteID,
                            ReportEnum.RT_RouteTimeID);
                    }

                    // Together with the next check, any empty dtBus ends the branch. When the
                    // parcel flag is on or no parcel rows exist, this block returns. In the
                    // remaining case the next block returns with the same message.
                    if (dtBus.Rows.Count == 0)
                    {
                        if ((AppShared.IsShowParcelDetail) || (tblParcel.Rows.Count == 0))
                        {
                            lbl_processing.Text = "No Booking Available for Selected Schedule...";
                            lbl_processing.Visible = true;
                            pbrPleaseWait.Visible = false;
                            return;
                        }
                    }
                    if (dtBus.Rows.Count == 0)
                    {
                        lbl_processing.Text = "No Booking Available for Selected Schedule...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;

                    // The main booking table is bound first. The subreports are then opened from
                    // rptMemo by name and filled one after another.
                    rptMemo.SetDataSource(dtBus);

                    // Amenities
                    if (SyteVel.OS_AllowToSetAmenities)
                    {
                        // Amenities per PNR are queried and bound only when
                        // SyteVel.OS_AllowToSetAmenities is set. The subreport is found by
                        // Constants.SubReportname_PNRWiseAmenitiesPlaceholder.
                        DataTable dtAmenites_PNR = new DataTable();
                        dtAmenites_PNR = ITSDatabase.FetchPNRWiseAmenitiesList(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session,
                            ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                            ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                            AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                        ReportDocument tblAmenites_PNR = new ReportDocument();
                        tblAmenites_PNR = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportname_PNRWiseAmenitiesPlaceholder);
                        tblAmenites_PNR.SetDataSource(dtAmenites_PNR);
                    }


                    if (AppShared.IsShowParcelDetail)
                    {
                        // The parcel subreport is filled only when parcel rows exist. The null
                        // test skips SetDataSource when OpenSubreport returns no object.
                        if (tblParcel.Rows.Count > 0)
                        {
                            ReportDocument Parcel = new ReportDocument();
                            Parcel = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportParcelDetail);
                            if (Parcel != null)
                            {
                                Parcel.SetDataSource(tblParcel);
                            }
                        }
                    }

                    // The additional subreport is filled on every path of this branch, so each
                    // passenger list template chosen above has to contain a subreport named
                    // Constants.SubReportname.
                    ReportDocument localtblTicketWiseAdditional = new ReportDocument();
                    localtblTicketWiseAdditional = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportname);
                    localtblTicketWiseAdditional.SetDataSource(tblAdditional);

                    // Only the two 173-template company ids bind dtSet, the DataSet's second
                    // table, to the passenger names subreport.
                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_ZenleTixRoadways || ReportEnum.CM_CompanyID == AppShared.Company_Id_RalvalioTravels)
                    {
                        ReportDocument localBusService = new ReportDocument();
                        localBusService = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportname_PassengerNames);
                        localBusService.SetDataSource(dtSet);
                    }

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                    #endregion Passenger List Print
                }

                #region PickUpDropTimeMemo
                // A new if chain starts here rather than another else-if. This test therefore also
                // runs after any branch of the chain above finishes without returning. From here
                // on the branches are chained with else-if again.
                if (ReportEnum.ReportValue == (int)SelectedReportEnum.PickUpDropTimeMemo)
                {
                    // The memo template path is set first and may be swapped for the group-wise
                    // one once the data is known. The constant names go straight into the URL, so
                    // no separate fileName is kept.
                    string filePath = AppShared.ReportFilePath + ReportFileNames.PICKUP_DROPTIME_MEMO_REPORT_NEW;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.PICKUP_DROPTIME_MEMO_REPORT_NEW, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();

                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    DataTable tblCityPickup = new DataTable();
                    // The query result replaces the new table. It carries the pickup columns plus
                    // PickupCityId, DropCityId, SubRouteId and the sort and grouping columns read
                    // below.
                    tblCityPickup = ITSDatabase.FetchCityPickUp(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                      ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, ReportEnum.JM_JourneyStartTime, ReportEnum.JM_JourneyCityTime,
                      Constants.IsCompanyUse, ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    // Three int columns are added to the fetched table before its row count is
                    // checked. GroupName holds the branch-city grouping, GroupName1 the sub-route
                    // order, and GroupName2 the sub-route group number. All three start as DBNull
                    // in every row.
                    System.Data.DataColumn column1 = tblCityPickup.Columns.Add("GroupName", typeof(int));
                    tblCityPickup.Columns.Add("GroupName1", typeof(int));
                    tblCityPickup.Columns.Add("GroupName2", typeof(int));


                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "PickUp Drop Time Wise Memo don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    // This is the same first-row test as in the city pickup branch. When it
                    // passes, only filePath changes, and the group-wise template is downloaded
                    // under its own name if it is absent.
                    if (AppShared.ConvertToInt32(tblCityPickup.Rows[0]["IsShowReportGWise"]) == AppShared.AllowToShowReportGWiseTrue)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.PICKUP_DROPTIME_MEMO_REPORT_NEW_GWISE;

                        if (!(File.Exists(filePath)))
                        {
                            lbl_processing.Text = "Please, Wait for downloading Report files...";
                            lbl_processing.Visible = true;
                            Application.DoEvents();
                            Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.PICKUP_DROPTIME_MEMO_REPORT_NEW_GWISE, filePath);
                            lbl_processing.Visible = false;
                            Application.DoEvents();
                        }
                    }

                    // With AllowBSPrintButton, the viewer's print and export buttons follow
                    // ReportEnum.BusSchedule. Without it they keep their current state.
                    if (AppShared.UserRightsGA.AllowBSPrintButton)
                    {
                        CrystalViewer.ShowPrintButton = ReportEnum.BusSchedule;
                        CrystalViewer.ShowExportButton = ReportEnum.BusSchedule;
                    }

                    // GroupName: 1 when the pickup city id equals the branch city id, 2 when the drop
                    // city id equals the branch city id, else 3.
                    for (int i = 0; i < tblCityPickup.Rows.Count; i++)
                    {
                        if (AppShared.Branch_CityId == AppShared.ConvertToInt32(tblCityPickup.Rows[i]["PickupCityId"]))
                        {
                            tblCityPickup.Rows[i]["GroupName"] = 1;
                        }
                        else if (AppShared.Branch_CityId == AppShared.ConvertToInt32(tblCityPickup.Rows[i]["DropCityId"]))
                        {
                            tblCityPickup.Rows[i]["GroupName"] = 2;
                        }
                        else
                        {
                            tblCityPickup.Rows[i]["GroupName"] = 3;
                        }
                    }

                    // cityId gathers the distinct non-empty SubRouteId values in first-seen order,
                    // as a list with a comma after each entry. For example, SubRouteIds 5, 12, 5,
                    // 7 give '5,12,7,'.
                    string cityId = "";
                    string[] split_cityId = null;

                    if (tblCityPickup.Rows.Count > 0)
                    {
                        for (int i = 0; i < tblCityPickup.Rows.Count; i++)
                        {
                            // Rows with an empty SubRouteId are skipped. A DBNull value also gives
                            // empty text. These rows later keep DBNull in GroupName1 and
                            // GroupName2.
                            if (tblCityPickup.Rows[i]["SubRouteId"].ToString() != "")
                            {
                                // Matches whole comma-delimited entries, so "2" is still added
                                // when "12," is present.
                                if (!(("," + cityId).Contains("," + tblCityPickup.Rows[i]["SubRouteId"].ToString() + ",")))
                                {
                                    cityId = cityId + tblCityPickup.Rows[i]["SubRouteId"].ToString() + ",";
                                }
                            }
                        }
                    }
                    // The trailing comma is removed and the list split. '5,12,7,' becomes '5,12,7'
                    // and then the array 5, 12, 7, so each index z is a sub-route's first-seen
                    // position. With no sub-routes, cityId stays empty and this block is skipped.
                    if (cityId.Length > 0)
                    {
                        if (cityId.EndsWith(","))
                        {
                            cityId = cityId.Remove(cityId.Length - 1);
                        }
                        split_cityId = cityId.Split(',');

                        // Every row gets the index of its SubRouteId. With the array above, a row
                        // with SubRouteId 12 gets GroupName1 1 and GroupName2 4, which is 3 plus
                        // the index. The array holds no duplicates, so at most one index matches a
                        // row.
                        for (int i = 0; i < tblCityPickup.Rows.Count; i++)
                        {

                            for (int z = 0; z < split_cityId.Length; z++)
                            {

                                if ((split_cityId[z].ToString() == tblCityPickup.Rows[i]["SubRouteId"].ToString()))
                                {
                                    tblCityPickup.Rows[i]["GroupName1"] = z;
                                    tblCityPickup.Rows[i]["GroupName2"] = 3 + z;
                                }

                            }
                        }
                    }

                    // Sorts by GroupName1 first, so rows are grouped by sub-route in first-seen
                    // order, then ordered by MID_POS_ID, SubRouteId and BlockPosId. ToTable turns
                    // that order into a new table, and that new table is the one bound to the
                    // report.
                    tblCityPickup.DefaultView.Sort = "GroupName1, MID_POS_ID, SubRouteId,BlockPosId ";
                    tblCityPickup = tblCityPickup.DefaultView.ToTable();

                    // The filter runs on a copy, so it does not change the sorted table that is
                    // bound to the report.
                    DataTable tblGroupName = tblCityPickup.Copy();
                    // Keeps one row per sub-route group that has a GroupName2 to build the set of
                    // rows for the group list.
                    tblGroupName.DefaultView.RowFilter = "GroupName2 IS NOT NULL";
                    // ToTable with distinct set keeps one row for each distinct combination of the
                    // four listed columns. For example, two rows with the same group name, name,
                    // AC type and GroupName2 collapse into one.
                    tblGroupName = tblGroupName.DefaultView.ToTable(true, "SubRouteGroupName", "SubRouteName1", "AcType", "GroupName2");

                    // cmbGroupName is a form field, rebuilt on each run, and becomes the data
                    // source of cmbGroupNameBy. Its column layout is fixed here rather than taken
                    // from the query.
                    cmbGroupName = new DataTable();
                    cmbGroupName.TableName = "Table1";
                    cmbGroupName.Columns.Add("SubRouteGroupName", typeof(string));
                    cmbGroupName.Columns.Add("SubRouteName1", typeof(string));
                    cmbGroupName.Columns.Add("SubRouteName2", typeof(string));
                    DataColumn col = cmbGroupName.Columns.Add("Actype", typeof(int));
                    DataColumn col1 = cmbGroupName.Columns.Add("GroupName2", typeof(int));


                    // Each distinct group becomes one list row. GroupName2 is renumbered as i + 1
                    // in tblGroupName's order, not copied from the table. The list therefore
                    // counts from 1, while the data rows carry 3 + z. AcType '0' maps to 'NON AC'
                    // and 0, and any other text maps to 'AC' and 1.
                    for (int i = 0; i < tblGroupName.Rows.Count; i++)
                    {

                        DataRow drow = cmbGroupName.NewRow();
                        drow["SubRouteGroupName"] = tblGroupName.Rows[i]["SubRouteGroupName"].ToString();
                        drow["SubRouteName1"] = tblGroupName.Rows[i]["SubRouteName1"].ToString();
                        drow["SubRouteName2"] = (tblGroupName.Rows[i]["AcType"].ToString() == "0") ? "NON AC" : "AC";
                        drow["Actype"] = (tblGroupName.Rows[i]["AcType"].ToString() == "0") ? 0 : 1;
                        drow["GroupName2"] = i + 1;
                        cmbGroupName.Rows.Add(drow);

                    }

                    // An 'Others' entry with GroupName2 0 and Actype 2 is inserted at index 0, so
                    // it is the first item in the combo. The string '2' is converted to the int
                    // column type when assigned.
                    DataRow drow1 = cmbGroupName.NewRow();
                    drow1["SubRouteGroupName"] = "Others";
                    drow1["SubRouteName1"] = "Others";
                    drow1["SubRouteName2"] = "Others";
                    drow1["Actype"] = "2";
                    drow1["GroupName2"] = 0;
                    cmbGroupName.Rows.InsertAt(drow1, 0);

                    // isGroupNameSelectedNow is false while the combo gets its data source and
                    // members, and true afterwards. Anything that reads the flag during binding
                    // sees false.
                    isGroupNameSelectedNow = false;

                    cmbGroupNameBy.DataSource = cmbGroupName;
                    cmbGroupNameBy.DisplayMember = "SubRouteGroupName";
                    cmbGroupNameBy.ValueMember = "SubRouteGroupName";

                    isGroupNameSelectedNow = true;

                    // The wait bar is hidden and the sorted table is bound only after the combo
                    // list is built, so the report and the list come from the same fetched rows.
                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                    // Sets the print button for this memo. When AppShared.UpDown is '1', it shows
                    // only for a bus schedule. Otherwise it shows only when this is not a bus
                    // schedule.
                    if (AppShared.UpDown == "1")
                    {
                        btnPrintReport.Visible = (ReportEnum.BusSchedule == true) ? true : false;
                    }
                    else
                    {
                        btnPrintReport.Visible = (ReportEnum.BusSchedule == true) ? false : true;
                    }
                }
                #endregion
                #region Route Seat Allocation
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.RouteSeatAllocation)
                {
                    // The route seat allocation template is fixed, and this branch also hides the
                    // wait bar when a download starts.
                    string filePath = AppShared.ReportFilePath + ReportFileNames.ROUTE_SEAT_ALLOCATION;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.ROUTE_SEAT_ALLOCATION, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    DataTable tblCityPickup = new DataTable();
                    // FetchRouteSeatAllocation takes the route and time first, then the cities,
                    // date and times. The route time seat chart branch further down calls the same
                    // query with another template.
                    tblCityPickup = ITSDatabase.FetchRouteSeatAllocation(ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                                                                        ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                                                                        AsonDate, ReportEnum.JM_JourneyStartTime, ReportEnum.JM_JourneyCityTime,
                                                                        ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);


                    // When there are no allocation rows, the branch stops with a message that
                    // points the user to the trip sheet.
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Not Available in the selected Bus Schedule , Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    // Cleans SeatList the same way PickupDetails is cleaned in other branches: one
                    // leading and one trailing comma are removed, and each remaining comma becomes
                    // a line break. For example, ',1,2,3,' becomes 1, 2 and 3 on separate lines.
                    for (int i = 0; i < tblCityPickup.Rows.Count; i++)
                    {

                        string seatlist = tblCityPickup.Rows[i]["SeatList"].ToString();

                        if (seatlist.StartsWith(","))
                        {
                            seatlist = seatlist.Substring(1);
                        }

                        if (seatlist.EndsWith(","))
                        {
                            seatlist = seatlist.Remove(seatlist.Length - 1).ToString();
                        }

                        seatlist = seatlist.Replace(",", System.Environment.NewLine);


                        tblCityPickup.Rows[i]["SeatList"] = seatlist;

                    }
                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion Route Seat Allocation
                #region Time Wise Memo
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.TimeWiseMemo)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.TIME_WISE_MEMO_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.TIME_WISE_MEMO_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // The time-wise memo query is keyed by AppShared.Branch_Id as well as the
                    // schedule values, so it reflects the logged-in branch.
                    DataTable tblCityPickup = ITSDatabase.GetTimeBranchWiseMemoData(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AppShared.Branch_Id, AsonDate, ReportEnum.RM_RouteID,
                        ReportEnum.RT_RouteTimeID, ReportEnum.JM_JourneyStartTime, ReportEnum.MainArragementID, ReportEnum.RTM_FromCityID, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    // Rewrites PickupCity and DropCity into combined strings before the empty
                    // check. On an empty table the loop does nothing, and the check below then
                    // returns.
                    for (int i = 0; i < tblCityPickup.Rows.Count; i++)
                    {
                        string PickupDetails = "";

                        // Each part is tested with SafeString before it is joined. For example,
                        // pickup 'P', dropping point 'D' and type 'S' give 'P / D /  / S', because
                        // the dropping part already ends with ' / ' and the type part starts with
                        // another. An empty PickupCity makes the result start with ' / '.
                        if (AppShared.SafeString(tblCityPickup.Rows[i]["PickupCity"]) != "")
                        {
                            PickupDetails = tblCityPickup.Rows[i]["PickupCity"].ToString();
                        }

                        if (AppShared.SafeString(tblCityPickup.Rows[i]["PickupCityDropping"]) != "")
                        {
                            PickupDetails = PickupDetails + " / " + tblCityPickup.Rows[i]["PickupCityDropping"].ToString() + " / ";
                        }

                        if (AppShared.SafeString(tblCityPickup.Rows[i]["PassengerTyepShortName"]) != "")
                        {
                            PickupDetails = PickupDetails + " / " + tblCityPickup.Rows[i]["PassengerTyepShortName"].ToString();
                        }

                        tblCityPickup.Rows[i]["PickupCity"] = PickupDetails;

                        PickupDetails = "";

                        // Joins the drop side the same way, without a passenger type. DropCity 'X'
                        // and DropCityDropping 'Y' give 'X / Y'. An empty DropCity with a dropping
                        // point gives ' / Y'.
                        if (AppShared.SafeString(tblCityPickup.Rows[i]["DropCity"]) != "")
                        {
                            PickupDetails = tblCityPickup.Rows[i]["DropCity"].ToString();
                        }

                        if (AppShared.SafeString(tblCityPickup.Rows[i]["DropCityDropping"]) != "")
                        {
                            PickupDetails = PickupDetails + " / " + tblCityPickup.Rows[i]["DropCityDropping"].ToString();
                        }

                        tblCityPickup.Rows[i]["DropCity"] = PickupDetails;
                    }

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Pickup Drop Memo Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion Time Wise Memo
                #region AllBranchTimeWiseMemo
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.AllBranchTimeWiseMemo)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.ALL_BRANCH_TIME_WISE_MEMO_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.ALL_BRANCH_TIME_WISE_MEMO_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // The all-branch memo query adds Branch_CityId and Branch_User_Id but not
                    // Branch_Id, unlike the single-branch time-wise memo above.
                    DataTable tblCityPickup = ITSDatabase.GetTimeWiseAllBranchMemo(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate,
                        ReportEnum.JM_JourneyStartTime, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.RTM_FromCityID, ReportEnum.PSI_IsSameDay);


                    for (int i = 0; i < tblCityPickup.Rows.Count; i++)
                    {
                        // TicketCount is replaced by its upper-case text before the other columns
                        // are rebuilt.
                        tblCityPickup.Rows[i]["TicketCount"] = tblCityPickup.Rows[i]["TicketCount"].ToString().ToUpper();

                        string PickupDetails = "";

                        // The pickup side is joined as in the time-wise memo, but without the
                        // passenger type. 'P' and 'D' give 'P / D / '.
                        if (AppShared.SafeString(tblCityPickup.Rows[i]["PickupCity"]) != "")
                        {
                            PickupDetails = tblCityPickup.Rows[i]["PickupCity"].ToString();
                        }

                        if (AppShared.SafeString(tblCityPickup.Rows[i]["PickupCityDropping"]) != "")
                        {
                            PickupDetails = PickupDetails + " / " + tblCityPickup.Rows[i]["PickupCityDropping"].ToString() + " / ";
                        }

                        tblCityPickup.Rows[i]["PickupCity"] = PickupDetails;

                        PickupDetails = "";
                        // Shortens PassengerTyepShortName: spaces are removed, then 'NON' and
                        // 'A/C' are removed, and an empty result becomes 'SEA'. For example, 'NON
                        // A/C' gives 'NONA/C', then 'A/C', then empty, so 'SEA'. 'A/C SL' gives
                        // 'A/CSL' and then 'SL'.
                        PickupDetails = tblCityPickup.Rows[i]["PassengerTyepShortName"].ToString().Replace(" ", "");
                        PickupDetails = PickupDetails.Replace("NON", "");
                        PickupDetails = PickupDetails.Replace("A/C", "");
                        tblCityPickup.Rows[i]["PassengerTyepShortName"] = (PickupDetails == "") ? "SEA" : PickupDetails;

                        PickupDetails = "";

                        if (AppShared.SafeString(tblCityPickup.Rows[i]["DropCity"]) != "")
                        {
                            PickupDetails = tblCityPickup.Rows[i]["DropCity"].ToString();
                        }

                        if (AppShared.SafeString(tblCityPickup.Rows[i]["DropCityDropping"]) != "")
                        {
                            PickupDetails = PickupDetails + " / " + tblCityPickup.Rows[i]["DropCityDropping"].ToString();
                        }

                        tblCityPickup.Rows[i]["DropCity"] = PickupDetails;
                    }

                    // The empty check comes after the loop. On zero rows the loop does nothing and
                    // the branch stops here.
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Pickup Drop Memo Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion AllBranchTimeWiseMemo
                #region AllDayMemo
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.AllDayMemo)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.ALL_BRANCH_ALL_DAY_MEMO_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.ALL_BRANCH_ALL_DAY_MEMO_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // An extra DoEvents before the day-wide query lets pending paint messages run,
                    // so the UI shows the hidden label before the call blocks.
                    System.Windows.Forms.Application.DoEvents();

                    // GetAllDayMemo receives no route, route time or city arguments. Only company,
                    // session company, date, branch and branch user are passed.
                    DataTable tblCityPickup = ITSDatabase.GetAllDayMemo(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate, AppShared.Branch_Id,
                        AppShared.Branch_User_Id);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Pickup Drop Memo Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;

                    // The table returned by RemoveDuplicateRow replaces the fetched one before
                    // binding. The empty check above ran on the table before this step.
                    tblCityPickup = RemoveDuplicateRow(tblCityPickup);
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion AllDayMemo
                #region AllBranchDayWiseMemo
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.AllBranchDayWiseMemo)
                {
                    // Uses the same template file as the all-day memo. Only the query differs: it
                    // passes Constants.BookingDateWise.
                    string filePath = AppShared.ReportFilePath + ReportFileNames.ALL_BRANCH_ALL_DAY_MEMO_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.ALL_BRANCH_ALL_DAY_MEMO_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    System.Windows.Forms.Application.DoEvents();

                    DataTable tblCityPickup = ITSDatabase.GetAllDayBranchWiseMemo(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate, AppShared.Branch_Id,
                        Constants.BookingDateWise, AppShared.Branch_User_Id);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Pickup Drop Memo Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    // Here duplicates are removed before the wait bar is hidden. The all-day memo
                    // does these two steps in the other order.
                    tblCityPickup = RemoveDuplicateRow(tblCityPickup);

                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion AllBranchDayWiseMemo
                #region Booking Cancel Report
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.BookingCancelReport)
                {
                    // The booking cancel branch follows the common pattern with a fixed template
                    // and one query keyed by route time.
                    string filePath = AppShared.ReportFilePath + ReportFileNames.BOOKING_CANCEL_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.BOOKING_CANCEL_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    DataTable tblCityPickup = ITSDatabase.FetchBookingCancelReportByRouteTime(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session,
                        ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID,
                        AsonDate, ReportEnum.JM_JourneyStartTime, ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);


                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Booking Cancel Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion Booking Cancel Report
                #region PickUp_DropDetails
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.PickUpDropDetails)
                {
                    // This report value only sets the print button, which shows when this is not a
                    // bus schedule. No template is loaded, so the viewer keeps whatever source it
                    // had.
                    btnPrintReport.Visible = (ReportEnum.BusSchedule == true) ? false : true;
                }

                #endregion PickUp_DropDetails
                #region BangalorePassengerlist
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.BangalorePassengerlist)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.BANGALORE_PASSENGER_LIST_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.BANGALORE_PASSENGER_LIST_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // This passenger list reads FetchRouteTimeWiseMEMO with the route, route time,
                    // date, branch user and cities.
                    DataTable tblCityPickup = ITSDatabase.FetchRouteTimeWiseMEMO(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RM_RouteID,
                        ReportEnum.RT_RouteTimeID, AsonDate, AppShared.Branch_User_Id, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.PSI_IsSameDay);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Passenger List Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                    // The print button shows for a bus schedule and stays hidden otherwise.
                    btnPrintReport.Visible = (ReportEnum.BusSchedule == true) ? true : false;
                }
                #endregion
                #region BookingReport
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.BookingListReport)
                {
                    string filePath = String.Empty;
                    string fileName = String.Empty;

                    // isOnwardReturnCondition is a form field that the route-wise inquiry branch
                    // of this method sets to true. When it is set, the onward/return template is
                    // used and the GA_AllowToPrintBookingReport right turns print and export on.
                    if (isOnwardReturnCondition)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.OnWard_Return_Booking_Report;
                        fileName = ReportFileNames.OnWard_Return_Booking_Report;

                        if (AppShared.UserRightsGA.GA_AllowToPrintBookingReport)
                        {
                            CrystalViewer.ShowPrintButton = true;
                            CrystalViewer.ShowExportButton = true;
                        }
                    }
                    else
                    {
                        // For the normal booking report, the AllowBSPrintButton right ties print
                        // and export to ReportEnum.BusSchedule.
                        if (AppShared.UserRightsGA.AllowBSPrintButton)
                        {
                            CrystalViewer.ShowPrintButton = (ReportEnum.BusSchedule == true) ? true : false;
                            CrystalViewer.ShowExportButton = (ReportEnum.BusSchedule == true) ? true : false;
                        }

                        filePath = AppShared.ReportFilePath + ReportFileNames.NEW_BOOKING_REPORT;
                        fileName = ReportFileNames.NEW_BOOKING_REPORT;
                    }

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + fileName, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // Takes only table 0 of the DataSet. The same query runs again for
                    // tblSeatColor when AppShared.RouteWiseSeatColor is 1.
                    DataTable tblCityPickup1 = ITSDatabase.FetchPassengerBookingReport173(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session,ReportEnum.RM_RouteID,
                        ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                        AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay).Tables[0];

                    DataTable tblCityPickup2 = ITSDatabase.FetchPassengerBooking_SubReport(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                        ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        AsonDate, 0, 0, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    // GetRouteSeat feeds the full bus scheduling subreport and, for one company
                    // id, a second subreport below.
                    DataTable tblCityPickup5 = ITSDatabase.GetRouteSeat(ReportEnum.CM_CompanyID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, AppShared.Company_Id_Session);

                    DataTable tblSeatColor = new DataTable();
                    DataTable tblSeatColor1 = new DataTable();

                    // When RouteWiseSeatColor is 1, tblSeatColor is a separate result of the same
                    // query. Otherwise it is the same object as tblCityPickup1.
                    if (AppShared.RouteWiseSeatColor == 1)
                    {
                        tblSeatColor = ITSDatabase.FetchPassengerBookingReport173(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RM_RouteID,
                       ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                       AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay).Tables[0];
                    }
                    else
                    {
                        tblSeatColor = tblCityPickup1;
                    }

                    // When the first result has no rows, the branch stops before parcel, amenity
                    // or subreport work.
                    if (tblCityPickup1.Rows.Count == 0)
                    {
                        lbl_processing.Text = "No Booking Available for Selected Schedule...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;

                    // When AppShared.BookingReport is 1, the main table becomes a copy of
                    // tblSeatColor; otherwise it becomes a copy of itself. Either way the report
                    // is bound to a copy.
                    if (AppShared.BookingReport == 1)
                        tblCityPickup1 = tblSeatColor.Copy(); // Seat matrix same as route scheduling
                    else
                        tblCityPickup1 = tblCityPickup1.Copy();

                    // Amenities
                    if (AppShared.SeatMatrix == 1)
                    {
                        // tblSeatColor1 is filled with route schedule amenities only when
                        // AppShared.SeatMatrix is 1. Otherwise the seat matrix subreport below is
                        // bound to the empty table created earlier.
                        tblSeatColor1 = ITSDatabase.FetchRouteScheduleAmenity(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RM_RouteID,
                        ReportEnum.RT_RouteTimeID, ReportEnum.JM_JourneyStartTime, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                       AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);
                    }

                    // Parcel
                    DataTable tblParcel = new DataTable();

                    if (AppShared.IsShowParcelDetail)
                    {
                        // Parcel rows are fetched only with the parcel flag on. Otherwise
                        // tblParcel stays empty.
                        tblParcel = ITSDatabase.Get_ScheduleWiseParcelDetail(ReportEnum.CM_CompanyID, ReportEnum.JM_JourneyStartDate, ReportEnum.RM_RouteID,
                            ReportEnum.RT_RouteTimeID);
                    }

                    // With a non-empty first result, this check can see zero rows only when the
                    // table was copied from a separate tblSeatColor query. The inner test is true
                    // with the flag on, and also with it off, because tblParcel was then never
                    // filled. So any empty table returns here.
                    if (tblCityPickup1.Rows.Count == 0)
                    {
                        if ((AppShared.IsShowParcelDetail) || (tblParcel.Rows.Count == 0))
                        {
                            // The two messages differ only in capitalisation, chosen by company
                            // id. The print button again follows BusSchedule before returning.
                            if (ReportEnum.CM_CompanyID == AppShared.Company_Id_OBDETIA)
                            {
                                lbl_processing.Text = "No Booking Available for selected schedule...";
                            }
                            else
                            {
                                lbl_processing.Text = "No Booking Available for Selected Schedule...";
                            }

                            lbl_processing.Visible = true;

                            btnPrintReport.Visible = (ReportEnum.BusSchedule == true) ? true : false;
                            return;
                        }
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    rptMemo.SetDataSource(tblCityPickup1);

                    // The seat matrix and full bus scheduling subreports are always filled, so
                    // every booking template used here has to contain both names.
                    ReportDocument localtblSeatColor = new ReportDocument();
                    localtblSeatColor = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportname_SeatMatrix);
                    localtblSeatColor.SetDataSource(tblSeatColor1);

                    ReportDocument localBusSchedule = new ReportDocument();
                    localBusSchedule = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportFullBusScheduling3);
                    localBusSchedule.SetDataSource(tblCityPickup5);

                    // Parcel Details
                    if (AppShared.IsShowParcelDetail)
                    {
                        if (tblParcel.Rows.Count > 0)
                        {
                            ReportDocument Parcel = new ReportDocument();
                            Parcel = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportParcelDetail);
                            if (Parcel != null)
                            {
                                Parcel.SetDataSource(tblParcel);
                            }
                        }
                    }

                    // The ticket-wise additional subreport is bound on every path, like in the
                    // passenger list branch.
                    ReportDocument localtblTicketWiseAdditional = new ReportDocument();
                    localtblTicketWiseAdditional = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportname);
                    localtblTicketWiseAdditional.SetDataSource(tblCityPickup2);

                    // For one company id, the route seat table is also bound to the subreport
                    // named Constants.SubReportname_NoRefrences.
                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_OBDETIA)
                    {
                        ReportDocument tblAmenites_PNR = new ReportDocument();
                        tblAmenites_PNR = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportname_NoRefrences);
                        tblAmenites_PNR.SetDataSource(tblCityPickup5);
                    }

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                    // The print button shows for a bus schedule and stays hidden otherwise.
                    btnPrintReport.Visible = (ReportEnum.BusSchedule == true) ? true : false;

                }
                #endregion BookingReport
                #region TimeWiseAgentBookingMemo
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.TimeWiseAgentBookingMemo)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.TIME_WISE_AGENT_BOOKING_MEMO;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.TIME_WISE_AGENT_BOOKING_MEMO, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // Passes Constants.IsCompanyYes where the pickup memo queries pass
                    // IsCompanyUse.
                    DataTable tblCityPickup = ITSDatabase.GetPassengerCountAgentWise(ReportEnum.CM_CompanyID, Constants.IsCompanyYes, ReportEnum.RM_RouteID,
                                                                          ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                                                                                  AsonDate, ReportEnum.JM_JourneyStartTime, AppShared.Company_Id_Session,
                                                                                  ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Agent Booking Memo don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    // Derives BranchWiseAgent from MID_To_BranchID compared as text. '0' takes
                    // DropByAgentID and writes 0 back to the branch column. '1' takes the fixed
                    // label 'HIGH COURT'. Any other value takes BranchUserID.
                    for (int i = 0; i < tblCityPickup.Rows.Count; i++)
                    {
                        if (tblCityPickup.Rows[i]["MID_To_BranchID"].ToString() == "0")
                        {
                            tblCityPickup.Rows[i]["BranchWiseAgent"] = tblCityPickup.Rows[i]["DropByAgentID"].ToString();
                            tblCityPickup.Rows[i]["MID_TO_BranchID"] = 0;
                        }
                        else if (tblCityPickup.Rows[i]["MID_To_BranchID"].ToString() == "1")
                        {
                            tblCityPickup.Rows[i]["BranchWiseAgent"] = "HIGH COURT";
                        }
                        else
                        {
                            tblCityPickup.Rows[i]["BranchWiseAgent"] = tblCityPickup.Rows[i]["BranchUserID"].ToString();
                        }
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;


                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion TimeWiseAgentBookingMemo
                #region Appreance WiseBooking Memo
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.AppearanceCityWiseBookingMemo)
                {
                    // The appearance memo reuses FetchCityDropUp with the city drop template. The
                    // sub-route drop branch later calls the same query with another template.
                    string filePath = AppShared.ReportFilePath + ReportFileNames.CITYDROPUP_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.CITYDROPUP_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    DataTable tblCityPickup = ITSDatabase.FetchCityDropUp(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID,
                        ReportEnum.JM_JourneyStartTime, ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "DropUp Time Wise Memo don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }
                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion Appreance WiseBooking Memo
                #region Mainroute Schedule Departure Report
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.ScheduleDepartureReport)
                {
                    // This branch hides the wait bar on entry, so no bar shows during the download
                    // or query.
                    pbrPleaseWait.Visible = false;

                    string filePath = AppShared.ReportFilePath + ReportFileNames.BUS_SCHEDULING18_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.BUS_SCHEDULING18_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    // The default departure query runs first for every company. For the two
                    // company ids below, its result is replaced.
                    DataTable tblCityPickup = ITSDatabase.GetRouteDepartureReport(AppShared.Branch_Id, AppShared.Branch_User_Id, AsonDate,
                        ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                        ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, ReportEnum.PSI_IsSameDay);

                    // For two company ids, the path is changed after the download check above, and
                    // FileName is set again so the document follows it. The seat-wise query result
                    // replaces the default table.
                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_ZenleTixRoadways || ReportEnum.CM_CompanyID == AppShared.Company_Id_DORDAVIO)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BUS_SCHEDULING18_REPORT_SD;
                        rptMemo.FileName = filePath;

                        tblCityPickup = ITSDatabase.GetRouteDepartureReportSeatWise(AppShared.Branch_Id, AppShared.Branch_User_Id, AsonDate,
                       ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                       ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, ReportEnum.PSI_IsSameDay);
                    }

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Route Departure Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }
                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion Mainroute Schedule Departure Report
                #region InquirationReport
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.RouteWiseInquiryReport)
                {
                    // Every path of the OnWardReturn test below assigns filePath again, so the
                    // template picked by these company checks is always replaced before use.
                    string filePath = AppShared.ReportFilePath + ReportFileNames.PICKUP_DETAILS_REPORT;

                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_ZenleTixRoadways || ReportEnum.CM_CompanyID == AppShared.Company_Id_RalvalioTravels)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.PICKUP_DETAILS_REPORT173;
                    }
                    else if (ReportEnum.CM_CompanyID == AppShared.Company_Id_OBDETIA)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.PICKUP_DETAILS_REPORT_OBDETIA;
                    }

                    // Both flags are form fields. isOnwardReturnCondition is read by the booking
                    // list branch of this method to choose its template.
                    isOnwardReturnCondition = true;
                    isAvaliableSeatCondition = true;


                    // OnWardReturn picks the onward/return template. Otherwise one company id gets
                    // the NON AC template and the rest the standard one. Another company id with
                    // GA_DisplayReports then replaces that with the second template.
                    if (OnWardReturn)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.PICKUP_DETAILS_REPORT_1_ONWARDRETURN;
                    }
                    else
                    {
                        if (ReportEnum.CM_CompanyID == AppShared.Company_Id_GarriRia)
                        {
                            filePath = AppShared.ReportFilePath + ReportFileNames.PICKUP_DETAILS_REPORT_1_NONAC;
                        }
                        else
                        {
                            filePath = AppShared.ReportFilePath + ReportFileNames.PICKUP_DETAILS_REPORT_1;
                        }


                        if (ReportEnum.CM_CompanyID == AppShared.Company_Id_LandeDex && AppShared.UserRightsGA.GA_DisplayReports == true)
                        {
                            filePath = AppShared.ReportFilePath + ReportFileNames.PICKUP_DETAILS_REPORT_2;
                        }
                    }


                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        // The download URL uses the same file name as the chosen local path.
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + filePath.Substring(AppShared.ReportFilePath.Length), filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    // The inquiry query returns a DataSet. Table 0 is the main list, and table 1,
                    // when present, holds route amenities for the placeholder subreport.
                    DataSet tblAvailableSeats = ITSDatabase.FetchPickupWiseInquiry(AsonDate, ReportEnum.CM_CompanyID, ReportEnum.RM_RouteID,
                        ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, AppShared.Branch_User_Id,  AppShared.Company_Id_Session,ReportEnum.PSI_IsSameDay);


                    DataTable tblAvailableSeats_BAksic = tblAvailableSeats.Tables[0].Copy();

                    DataTable tbl_RouteAmenities = new DataTable();
                    // Guarded by the table count, so a DataSet with one table leaves the amenities
                    // table empty instead of indexing a table that is not there.
                    if (tblAvailableSeats.Tables.Count > 1)
                    {
                        tbl_RouteAmenities = tblAvailableSeats.Tables[1].Copy();
                    }

                    // The amenities subreport is bound before the empty check, so an empty main
                    // table still returns without showing the report.
                    ReportDocument tblRouteAmenities = new ReportDocument();
                    tblRouteAmenities = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportname_PNRWiseAmenitiesPlaceholder);
                    tblRouteAmenities.SetDataSource(tbl_RouteAmenities);


                    if (tblAvailableSeats_BAksic.Rows.Count == 0)
                    {
                        lbl_processing.Text = "PickUp Time Wise Memo don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblAvailableSeats_BAksic);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion InquirationReport
                #region PassengerListReport
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.PassengerList)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.MAIN_ROUTE_PASSENGER_DETAILS_NEW;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.MAIN_ROUTE_PASSENGER_DETAILS_NEW, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // The main route passenger query takes the date first, then the company,
                    // route, route time, cities, branch user and same-day flag.
                    DataTable tblCityPickup = ITSDatabase.FetchMainRouteWisePassengerDetails(AsonDate, ReportEnum.CM_CompanyID, ReportEnum.RM_RouteID,
                        ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Passenger List Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);


                    // The print button shows for a bus schedule and stays hidden otherwise.
                    btnPrintReport.Visible = (ReportEnum.BusSchedule == true) ? true : false;
                }
                #endregion Passenger List
                #region TripMemo

                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.TripMemo)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.ROUTE_TIME_BOOKING_MEMO_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();

                        lbl_processing.Text = "Please, Wait for downloading Report files...";

                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.ROUTE_TIME_BOOKING_MEMO_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    // The trip memo query also puts the date first. It passes the branch user
                    // before the cities.
                    DataTable tblCityPickup = ITSDatabase.FetchRouteTimeBookingMemo(AsonDate, ReportEnum.CM_CompanyID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        AppShared.Branch_User_Id, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.PSI_IsSameDay);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Route Time contains memo is not available, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion Trip Memo
                #region IncomeReceipt
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.BusIncomeReport)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.BUS_INCOME;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.BUS_INCOME, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    // The income receipt query takes only the date, company, route, route time and
                    // branch user. Cities and the same-day flag are not passed.
                    DataTable tblCityPickup = ITSDatabase.FetchBusIncomeReceipt(AsonDate, ReportEnum.CM_CompanyID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        AppShared.Branch_User_Id);
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Route Time contains booking is not available, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion IncomeReceipt
                #region CityWiseSeatChartReport
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.CityWiseSeatChart)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.CITY_WISE_SEAT_CHART;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.CITY_WISE_SEAT_CHART, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // The city-wise seat chart passes only the from city, with no to city.
                    DataTable tblCityPickup = ITSDatabase.FetchCityWiseSeatChartReport(ReportEnum.CM_CompanyID, ReportEnum.RM_RouteID,
                        ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Seat Chart don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }
                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion CityWiseSeatChartReport
                #region RouteCheckListReport RCheckList
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.RouteCheckListReport)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.RCHECKLIST_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.RCHECKLIST_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // The route checklist passes its arguments in a dbParameters object instead of
                    // a list. Only company, start time, date text, route and route time are set,
                    // and other members keep their defaults.
                    TelsaRio.Class.Properties.dbParameters mydbParameters = new TelsaRio.Class.Properties.dbParameters();
                    mydbParameters.CM_CompanyID = ReportEnum.CM_CompanyID;
                    mydbParameters.JM_JourneyStartTime = ReportEnum.JM_JourneyStartTime;
                    mydbParameters.JM_JourneyStartDate = AsonDate;
                    mydbParameters.RM_RouteID = ReportEnum.RM_RouteID;
                    mydbParameters.RT_RouteTimeID = ReportEnum.RT_RouteTimeID;

                    DataTable tblCityPickup = ITSDatabase.FetchRouteCheckList(mydbParameters);
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Route Checklist Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;

                        pbrPleaseWait.Visible = false;
                        return;
                    }
                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                }
                #endregion RouteCheckListReport RCheckList
                #region AmenitiesReport
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.RouteTimeAmenities)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.ROUTETIME_AMENITIES_REPORT_NEW;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.ROUTETIME_AMENITIES_REPORT_NEW, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    // The route time amenities template is filled from
                    // Report_RoutePickUpDropChart.
                    DataTable tblCityPickup = ITSDatabase.Report_RoutePickUpDropChart(ReportEnum.CM_CompanyID, ReportEnum.RM_RouteID,
                        ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Route Pickup Drop Chart don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }
                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion AmenitiesReport
                #region ReportDailyRouteTimeWiseMemo
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.ReportDailyRouteTimeWiseMemo)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.REPORT_DAILY_ROUTETIME_WISE_MEMO;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.REPORT_DAILY_ROUTETIME_WISE_MEMO, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    // The daily route time memo query receives no branch or user values from
                    // AppShared.
                    DataTable tblCityPickup = ITSDatabase.Report_DailyRouteTimeWiseMemo(AsonDate, ReportEnum.CM_CompanyID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.PSI_IsSameDay);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Daily WiseRoute Time Memo don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }
                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion ReportDailyRouteTimeWiseMemo
                #region ReportGetFutureBookingGraph
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.GetFutureBookingGraph)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.GET_FUTURE_BOOKING_GRAPH;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.GET_FUTURE_BOOKING_GRAPH, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    // The future booking graph is filtered only by date, company, from and to
                    // city, and the same-day flag.
                    DataTable tblCityPickup = ITSDatabase.Report_GetFutureBookingGraph(AsonDate, ReportEnum.CM_CompanyID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.PSI_IsSameDay);
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "City Graph don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }
                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion ReportGetFutureBookingGraph
                #region Report City Pickup/dropUp Chart
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.CityPickUpDropWiseChartDetail)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.PICKUP_DROP_WISE_CHART_DETAIL;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.PICKUP_DROP_WISE_CHART_DETAIL, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    DataTable tblCityPickup = ITSDatabase.FetchCityPickUpDropWiseChartDetail(
                        ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate,
                        ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        ReportEnum.JM_JourneyStartTime, ReportEnum.JM_JourneyCityTime, Constants.IsCompanyUse,
                        ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);


                    // Here the empty check comes before the reshaping loop, so the loop runs only
                    // on a non-empty table.
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Pickup Drop Wise Chart don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    // Same reshaping as the city pickup branch: Details gets ' / ' plus the
                    // timing, and PickupDetails is trimmed of one comma at each end before the
                    // remaining commas become line breaks.
                    for (int i = 0; i < tblCityPickup.Rows.Count; i++)
                    {
                        tblCityPickup.Rows[i]["Details"] = tblCityPickup.Rows[i]["Details"].ToString() + " / " + tblCityPickup.Rows[i]["PSI_RTimmingStr"].ToString();

                        // Remove ',' from the start and end of PickupDetails
                        string PickupDetails = tblCityPickup.Rows[i]["PickupDetails"].ToString();

                        if (PickupDetails.StartsWith(","))
                        {
                            PickupDetails = PickupDetails.Substring(1);
                        }

                        if (PickupDetails.EndsWith(","))
                        {
                            PickupDetails = PickupDetails.Remove(PickupDetails.Length - 1).ToString();
                        }

                        PickupDetails = PickupDetails.Replace(",", System.Environment.NewLine); // Display each operator on its own line
                        tblCityPickup.Rows[i]["PickupDetails"] = PickupDetails;
                    }
                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion City PickupDropUP Chart
                #region Report City Pickup/dropUp Chart
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.PickUpDropWiseChart)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.PICKUP_DROP_WISE_CHART;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        // When the main chart is missing, both the chart and its subchart are
                        // downloaded. The subchart's destination is the bare file name rather than
                        // a path under ReportFilePath. When the main chart exists, nothing is
                        // downloaded.
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.PICKUP_DROP_WISE_CHART, filePath);
                        Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.PICKUP_DROP_WISE_SUBCHART, ReportFileNames.PICKUP_DROP_WISE_SUBCHART);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    DataTable tbl_PickupDrop = ITSDatabase.PickUpDropWiseChart(
                        ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate,
                        ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        ReportEnum.JM_JourneyStartTime, ReportEnum.JM_JourneyCityTime, Constants.IsCompanyUse,
                        ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);


                    // The sub drop-up rows fill the subreport opened below, which is found by the
                    // same constant used as the subchart file name.
                    DataTable tblSubDropUp = ITSDatabase.SubDropUpWiseChart(
                        ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate,
                        ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        ReportEnum.RTM_FromCityID, ReportEnum.JM_JourneyStartTime, ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    // This branch has no early return on empty data. The report is bound and shown
                    // anyway, and the label's visibility is set from the row count at the end.
                    rptMemo.SetDataSource(tbl_PickupDrop);

                    ReportDocument tblRefund = new ReportDocument();
                    tblRefund = (ReportDocument)rptMemo.OpenSubreport(ReportFileNames.PICKUP_DROP_WISE_SUBCHART);
                    tblRefund.SetDataSource(tblSubDropUp);

                    pbrPleaseWait.Visible = false;

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                    // lbl_processing is shown when the main table has no rows and hidden
                    // otherwise, after the report is already in the viewer.
                    lbl_processing.Visible = (tbl_PickupDrop.Rows.Count <= 0) ? true : false;
                }
                #endregion City PickupDropUP Chart
                #region BookingDetailsReport
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.BookingDetailsReport)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.BOOKING_DETAIL;

                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_ZentaNex)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BOOKING_DETAIL2;
                    }

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        // The URL uses the same file name as the chosen local path.
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + filePath.Substring(AppShared.ReportFilePath.Length), filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    // The reservation details query uses the same argument list as the pickup memo
                    // query, including IsCompanyUse.
                    DataTable tbl_ReservationDetails = ITSDatabase.ReservationDetails(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session,
                        AsonDate, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        ReportEnum.JM_JourneyStartTime, ReportEnum.JM_JourneyCityTime, Constants.IsCompanyUse,
                        ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    // ReservationDetailsEmpty takes the same arguments as ReservationDetails. Its
                    // table goes to the booking detail subreport.
                    DataTable tbl_blankReservationDetails = ITSDatabase.ReservationDetailsEmpty(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session,
                        AsonDate, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        ReportEnum.JM_JourneyStartTime, ReportEnum.JM_JourneyCityTime, Constants.IsCompanyUse,
                        ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    rptMemo.SetDataSource(tbl_ReservationDetails);

                    ReportDocument tblRefund = new ReportDocument();
                    tblRefund = (ReportDocument)rptMemo.OpenSubreport(ReportFileNames.BookingDetailSubReport);
                    tblRefund.SetDataSource(tbl_blankReservationDetails);

                    pbrPleaseWait.Visible = false;

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                    // As with the pickup drop chart, there is no early return. The label only
                    // signals an empty main table after the report is shown.
                    lbl_processing.Visible = (tbl_ReservationDetails.Rows.Count <= 0) ? true : false;
                }
                #endregion BookingDetailsReport
                #region ReservationDetailsReport
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.ReservationDetailsReport)
                {
                    pbrPleaseWait.Visible = false;

                    string filePath = AppShared.ReportFilePath + ReportFileNames.RESERVATIONDETAILS_REPORT;

                    // The template here is chosen by the session company, not by
                    // ReportEnum.CM_CompanyID.
                    if (AppShared.Company_Id_Session == AppShared.Company_Id_FENRIVIO || AppShared.Company_Id_Session == AppShared.Company_Id_RENLANOR)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.RESERVATIONDETAILS_169REPORT;
                    }

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        // Downloads the reservation template matching the chosen path.
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + filePath.Substring(AppShared.ReportFilePath.Length), filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    DataTable tblPassengerListReport = new System.Data.DataTable();
                    tblPassengerListReport = ITSDatabase.FetchPassengerListReport(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RM_RouteID,
                     ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                     AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    // The additional rows are fetched before the empty check, so the query runs
                    // even when the branch then returns.
                    DataTable tblAdditional = ITSDatabase.FetchPassengerBooking_SubReport(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session,
                        ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        AsonDate, 0, 0, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    if (tblPassengerListReport.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Reservation Details still there are no bookings, please check the trip sheet ...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblPassengerListReport);

                    ReportDocument localtblTicketWiseAdditional = new ReportDocument();
                    localtblTicketWiseAdditional = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportname);
                    localtblTicketWiseAdditional.SetDataSource(tblAdditional);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                    // This line is reached only with at least one row, because the empty case
                    // returned above, so it hides lbl_processing_output.
                    lbl_processing_output.Visible = (tblPassengerListReport.Rows.Count <= 0) ? true : false;
                }
                #endregion ReservationDetailsReport
                #region ScheduleWiseMemo
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.ScheduleWiseMemo)
                {
                    // isDetailReportDisplay is a form field set for this memo whichever path runs
                    // below.
                    isDetailReportDisplay = true;
                    // Two company ids get the PNR-wise amenities passenger list. Every other
                    // company gets the plain passenger list with the ticket-wise additional
                    // subreport, like the passenger list branch but without parcel or amenities.
                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_ZenleTixRoadways || ReportEnum.CM_CompanyID == AppShared.Company_Id_RalvalioTravels)
                    {
                        string filePath = AppShared.ReportFilePath + ReportFileNames.AMENITIES_PASENGERLIST_REPORT;

                        if (!(File.Exists(filePath)))
                        {
                            lbl_processing.Text = "Please, Wait for downloading Report files...";
                            lbl_processing.Visible = true;
                            pbrPleaseWait.Visible = false;
                            Application.DoEvents();
                            Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.AMENITIES_PASENGERLIST_REPORT, filePath);
                            lbl_processing.Visible = false;
                            Application.DoEvents();
                        }

                        ReportDocument rptMemo = new ReportDocument();
                        rptMemo.FileName = filePath;

                        string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                        DataTable tbl_PNRWiseAmenities = ITSDatabase.FetchPNRWiseAmenitiesList(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RM_RouteID,
                            ReportEnum.RT_RouteTimeID,
                            ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                            AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                        // The amenities path has no empty check. The table is bound as is, and
                        // lbl_processing_output shows when it has no rows.
                        rptMemo.SetDataSource(tbl_PNRWiseAmenities);

                        pbrPleaseWait.Visible = false;

                        PrintDocument pd = new PrintDocument();
                        string defaultPrinter = pd.PrinterSettings.PrinterName;

                        rptMemo.PrintOptions.PrinterName = defaultPrinter;
                        CrystalViewer.ReportSource = rptMemo;
                        CrystalViewer.Refresh();

                        rptMemo.Load(filePath);

                        lbl_processing_output.Visible = (tbl_PNRWiseAmenities.Rows.Count <= 0) ? true : false;
                    }
                    else
                    {
                        System.Data.DataTable dtBus = new System.Data.DataTable();
                        System.Data.DataTable tblAdditional = new System.Data.DataTable();

                        string filePath = AppShared.ReportFilePath + ReportFileNames.PASSENGER_LIST_REPORT;
                        string fileName = ReportFileNames.PASSENGER_LIST_REPORT;

                        if (ReportEnum.CM_CompanyID == AppShared.Company_Id_Vallarel)
                        {
                            filePath = AppShared.ReportFilePath + ReportFileNames.PASSENGER_LIST_REPORT_VALLAREL;
                            fileName = ReportFileNames.PASSENGER_LIST_REPORT_VALLAREL;
                        }


                        if (!(File.Exists(filePath)))
                        {
                            lbl_processing.Text = "Please, Wait for downloading Report files...";
                            lbl_processing.Visible = true;
                            pbrPleaseWait.Visible = false;
                            Application.DoEvents();
                            Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + fileName, filePath);
                            lbl_processing.Visible = false;
                            Application.DoEvents();
                        }

                        ReportDocument rptMemo = new ReportDocument();
                        rptMemo.FileName = filePath;

                        string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                        dtBus = ITSDatabase.FetchPassengerBookingReport(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RM_RouteID,
                            ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                            AsonDate, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);


                        tblAdditional = ITSDatabase.FetchPassengerBooking_SubReport(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session,
                            ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                            AsonDate, 0, 0, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                        // The plain path does stop on an empty booking list, with the same message
                        // as the passenger list branch.
                        if (dtBus.Rows.Count == 0)
                        {
                            lbl_processing.Text = "No Booking Available for Selected Schedule...";
                            lbl_processing.Visible = true;
                            pbrPleaseWait.Visible = false;

                            return;
                        }

                        pbrPleaseWait.Visible = false;

                        rptMemo.SetDataSource(dtBus);

                        ReportDocument localtblTicketWiseAdditional = new ReportDocument();
                        localtblTicketWiseAdditional = (ReportDocument)rptMemo.OpenSubreport(Constants.SubReportname);
                        localtblTicketWiseAdditional.SetDataSource(tblAdditional);

                        PrintDocument pd = new PrintDocument();
                        string defaultPrinter = pd.PrinterSettings.PrinterName;

                        rptMemo.PrintOptions.PrinterName = defaultPrinter;
                        CrystalViewer.ReportSource = rptMemo;
                        CrystalViewer.Refresh();

                        rptMemo.Load(filePath);
                    }
                }
                #endregion
                #region SeatWiseDropDetails
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.SeatWiseDropDetails)
                {
                    // Only hides the print button. No report is built for this value.
                    btnPrintReport.Visible = false;
                }
                #endregion SeatWiseDropDetails
                #region Mainroute Seat chart Report
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.RouteTimeSeatChart)
                {
                    // Both flags are form fields set on entry, before any return.
                    isAvaliableSeatCondition = true;
                    isDetailReportAvaliable = true;
                    string filePath = AppShared.ReportFilePath + ReportFileNames.ROUTETIMESEATCHART_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.ROUTETIMESEATCHART_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // The seat chart reuses the seat allocation query. Its template is then chosen
                    // by company id, and the later check wins when an id matches both.
                    DataTable tblCityPickup = ITSDatabase.FetchRouteSeatAllocation(ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, AsonDate, ReportEnum.JM_JourneyStartTime, ReportEnum.JM_JourneyCityTime,
                         ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_NorbeTia)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.SUB_ROUTE_SEAT_CHART;
                    }

                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_ZenleTixRoadways || ReportEnum.CM_CompanyID == AppShared.Company_Id_RalvalioTravels)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.SEATCHARTWITHFRAME_REPORT;
                    }

                    // A variant template still missing on disk is downloaded here.
                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        Application.DoEvents();
                        // The URL file name is the tail of filePath after ReportFilePath. For
                        // example, ReportFilePath 'C:\Reports\' and filePath
                        // 'C:\Reports\Chart.rpt' give 'Chart.rpt'.
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + filePath.Substring(AppShared.ReportFilePath.Length), filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }
                    // FileName is set again because the path may have changed after the document
                    // was created.
                    rptMemo.FileName = filePath;

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Route SeatChart (or) Jurney Schedulded Seat  don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion Mainroute Seat chart Report
                #region SeatWiseInquiryReport
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.SeatWiseInquiryReport)
                {
                    // This branch also hides the wait bar on entry, before the download and query.
                    isAvaliableSeatCondition = true;
                    isDetailReportAvaliable = false;
                    pbrPleaseWait.Visible = false;
                    string filePath = AppShared.ReportFilePath + ReportFileNames.SEAT_WISE_INQUIRY_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.SEAT_WISE_INQUIRY_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // The seat-wise inquiry takes Branch_Id, Branch_User_Id and Branch_CityId
                    // along with the schedule values.
                    DataTable tblCityPickup = ITSDatabase.GetSeatWiseInquiryReport(AppShared.Branch_Id, AppShared.Branch_User_Id, AsonDate, ReportEnum.CM_CompanyID,
                        AppShared.Company_Id_Session, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,ReportEnum.MainArragementID,AppShared.Branch_CityId , ReportEnum.PSI_IsSameDay);
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "SeatWise Inquiry Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }
                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion SeatWiseInquiryReport


                #region BranchWiseInquiryReport
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.BranchWiseInquiryReport)
                {
                    isAvaliableSeatCondition = true;
                    isDetailReportAvaliable = false;

                    pbrPleaseWait.Visible = false;

                    string filePath = AppShared.ReportFilePath + ReportFileNames.BRANCHWISE_INQUIRY_REPORT;

                    // Two company ids have their own inquiry templates. For other companies,
                    // CommonFormSettings.isDownloaded_AllowAcampered decides whether the NON
                    // template replaces the default.
                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_RalvalioTravels)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BRANCHWISE_INQUIRY_REPORT_RALVALIO;
                    }
                    else if (ReportEnum.CM_CompanyID == AppShared.Company_Id_RALNOFEN)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BRANCHWISE_INQUIRY_REPORT_RALNOFEN;
                    }
                    else if (CommonFormSettings.isDownloaded_AllowAcampered(ReportEnum.CM_CompanyID))
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BRANCHWISE_INQUIRY_REPORT_NON;
                    }
                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        // The inquiry template matching the path chosen above is downloaded.
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + filePath.Substring(AppShared.ReportFilePath.Length), filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    DataTable tblCityPickup = ITSDatabase.GetBranchWiseInquiryReport(AppShared.Branch_Id, AppShared.Branch_User_Id, AsonDate,
                        ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID,
                        ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        ReportEnum.MainArragementID,AppShared.Branch_CityId , ReportEnum.PSI_IsSameDay);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Inquiry Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion BranchWiseInquiryReport

                #region Full Collection Report
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.FullCollectionReport)
                {
                    isAvaliableSeatCondition = true;
                    isDetailReportAvaliable = false;

                    string filePath = AppShared.ReportFilePath + ReportFileNames.FULLCOLLECTION_REPORT;

                    // The template is picked by the session company; a FENRIVIO session overrides
                    // the SVS choice set just before.
                    if (AppShared.Company_Id_ZenleTixRoadways == AppShared.Company_Id_Session || AppShared.Company_Id_RalvalioTravels == AppShared.Company_Id_Session
                        || AppShared.Company_Id_Vallarel == AppShared.Company_Id_Session)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.FULLCOLLECTION_REPORT_SVS;
                    }

                    if (AppShared.Company_Id_Session == AppShared.Company_Id_FENRIVIO)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.FULLCOLLECTION_169REPORT;
                    }

                    // fileName follows the same session company choice as filePath.
                    string fileName = ReportFileNames.FULLCOLLECTION_REPORT;

                    if (AppShared.Company_Id_ZenleTixRoadways == AppShared.Company_Id_Session || AppShared.Company_Id_RalvalioTravels == AppShared.Company_Id_Session
                        || AppShared.Company_Id_Vallarel == AppShared.Company_Id_Session)
                    {
                        fileName = ReportFileNames.FULLCOLLECTION_REPORT_SVS;
                    }

                    if (AppShared.Company_Id_Session == AppShared.Company_Id_FENRIVIO)
                    {
                        fileName = ReportFileNames.FULLCOLLECTION_169REPORT;
                    }

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + fileName, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptCollection = new ReportDocument();
                    rptCollection.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // The main collection query takes the company, session company, date, branch
                    // user and same-day flag.
                    DataTable tblCityPickup = ITSDatabase.GetFullCollectionReport(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate,
                        AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    // Agent recharge rows are fetched for the date and company before the empty
                    // check. They are used only when the main table has rows.
                    DataTable tblAgentRecharge = ITSDatabase.GetReportAgentRecharge(AsonDate, ReportEnum.CM_CompanyID);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Full Day Collection  don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;
                    rptCollection.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    // Agent recharge amount
                    if (tblAgentRecharge.Rows.Count > 0)
                    {
                        // The recharge subreport is opened by the FULLCOLLECTION_REPORT constant,
                        // the same constant used as the default template file name. It is filled
                        // only when recharge rows exist.
                        ReportDocument localtblTicketWiseAdditional = new ReportDocument();
                        localtblTicketWiseAdditional = (ReportDocument)rptCollection.OpenSubreport(ReportFileNames.FULLCOLLECTION_REPORT);
                        localtblTicketWiseAdditional.SetDataSource(tblAgentRecharge);
                    }

                    rptCollection.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptCollection;
                    CrystalViewer.Refresh();

                    rptCollection.Load(filePath);
                }
                #endregion End of Full Collection Report

                #region Month Wise Booking
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.MonthWiseBookingDetails)
                {
                    isAvaliableSeatCondition = true;
                    isDetailReportAvaliable = false;


                    string filePath = AppShared.ReportFilePath + ReportFileNames.MONTH_WISE_BOOKING_DETAILS;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.MONTH_WISE_BOOKING_DETAILS, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptCollection = new ReportDocument();
                    rptCollection.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // Month-wise booking takes only the session company, Branch_IsFromDHBranch,
                    // branch id and date. ReportEnum's schedule values other than the date are not
                    // used.
                    DataTable tblCityPickup = ITSDatabase.GetAllBranchMonthWiseBookingReport(AppShared.Company_Id_Session, AppShared.Branch_IsFromDHBranch, AppShared.Branch_Id, AsonDate);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Month Wise Booking Report don't find";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;
                    rptCollection.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptCollection.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptCollection;
                    CrystalViewer.Refresh();

                    rptCollection.Load(filePath);
                }
                #endregion End of Month Wise Booking Report

                #region Route Amenities
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.RouteAmenities)
                {
                    isAvaliableSeatCondition = true;
                    isDetailReportAvaliable  = false;
                   
                    string filePath = AppShared.ReportFilePath + ReportFileNames.ROUTE_AMENITIES_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.ROUTE_AMENITIES_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptCollection = new ReportDocument();
                    rptCollection.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // The route amenities template is filled from GetSubRouteSeatChart, which
                    // takes the schedule values plus the branch city.
                    DataTable tblCityPickup = ITSDatabase.GetSubRouteSeatChart(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session
                        , ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, AsonDate
                        ,ReportEnum.JM_JourneyStartTime,ReportEnum.JM_JourneyCityTime, ReportEnum.MainArragementID,AppShared.Branch_CityId , ReportEnum.PSI_IsSameDay);


                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Route Amenities Report don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;
                    rptCollection.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptCollection.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptCollection;
                    CrystalViewer.Refresh();

                    rptCollection.Load(filePath);
                }
                #endregion
                #region SubRouteDropup
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.SubRouteDropUp)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.CITY_WISE_DROPUP;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.CITY_WISE_DROPUP, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    // The sub-route drop report calls the same FetchCityDropUp query as the
                    // appearance memo, with the city-wise drop template.
                    DataTable tblCityPickup = ITSDatabase.FetchCityDropUp(ReportEnum.CM_CompanyID, AppShared.Company_Id_Session, AsonDate, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        ReportEnum.RTM_FromCityID, ReportEnum.JM_JourneyStartTime, ReportEnum.MainArragementID, AppShared.Branch_CityId, AppShared.Branch_User_Id, ReportEnum.PSI_IsSameDay);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "City Wise Drop Time Memo don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    pbrPleaseWait.Visible = false;
                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion SubRouteDropup
                #region NormalDetails
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.NormalDetails)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.NORMAL_DETAILS;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.NORMAL_DETAILS, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // The normal details query takes the company, date, route, route time, branch
                    // user, cities and same-day flag.
                    DataTable tblCityPickup = ITSDatabase.Get_ScheduleWiseNormalDetails(ReportEnum.CM_CompanyID, AsonDate, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        AppShared.Branch_User_Id, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.PSI_IsSameDay);

                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = " Nornal details not avialable...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    rptMemo.SetDataSource(tblCityPickup);
                    pbrPleaseWait.Visible = false;

                    PrintDocument pd1 = new PrintDocument();
                    string defaultPrinter = pd1.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);
                }
                #endregion NormalDetails
                #region CityPickUpDrop Booking
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.CityPickUpDropBooking)
                {
                    string filePath = AppShared.ReportFilePath + ReportFileNames.CITYPICKUPDROP_BOOKING_REPORT;

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.CITYPICKUPDROP_BOOKING_REPORT, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);

                    // City pickup/drop booking reuses the normal details query. The only
                    // differences are the WGroupName column and the booked-by list built below.
                    DataTable tblCityPickup = ITSDatabase.Get_ScheduleWiseNormalDetails(ReportEnum.CM_CompanyID, AsonDate, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID,
                        AppShared.Branch_User_Id, ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.PSI_IsSameDay);


                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Nornal details not avialable...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }

                    // WGroupName is added after the empty check and set from BOOKEDBY_Type. 'A'
                    // gives 1, 'O' gives 2, and anything else, including an empty value, gives 0.
                    System.Data.DataColumn WGroupName = tblCityPickup.Columns.Add("WGroupName", typeof(int));

                    for (int i = 0; i < tblCityPickup.Rows.Count; i++)
                    {
                        if (tblCityPickup.Rows[i]["BOOKEDBY_Type"].ToString() == "A")
                        {
                            tblCityPickup.Rows[i]["WGroupName"] = 1;
                        }
                        else if (tblCityPickup.Rows[i]["BOOKEDBY_Type"].ToString() == "O")
                        {
                            tblCityPickup.Rows[i]["WGroupName"] = 2;
                        }
                        else
                        {
                            tblCityPickup.Rows[i]["WGroupName"] = 0;
                        }
                    }

                    // cmbGroupNameBTBy is a form field rebuilt each run. Memo is inserted at index
                    // 0 after the other two rows are added, so the final order is Memo (0), Agents
                    // Booking (1), Table Booking (2). These WGrpName numbers match the WGroupName
                    // values set above.
                    cmbGroupNameBTBy = new DataTable();
                    cmbGroupNameBTBy.TableName = "BTable1";
                    cmbGroupNameBTBy.Columns.Add("BookedBy", typeof(string));
                    DataColumn col = cmbGroupNameBTBy.Columns.Add("WGrpName", typeof(int));

                    DataRow drow = cmbGroupNameBTBy.NewRow();
                    drow["BookedBy"] = "Agents Booking";
                    drow["WGrpName"] = 1;
                    cmbGroupNameBTBy.Rows.Add(drow);

                    DataRow drow1 = cmbGroupNameBTBy.NewRow();
                    drow1["BookedBy"] = "Table Booking";
                    drow1["WGrpName"] = 2;
                    cmbGroupNameBTBy.Rows.Add(drow1);


                    DataRow drow2 = cmbGroupNameBTBy.NewRow();
                    drow2["BookedBy"] = "Memo";
                    drow2["WGrpName"] = 0;
                    cmbGroupNameBTBy.Rows.InsertAt(drow2, 0);


                    // isBookedWithSameGN is false while the combo is bound and true afterwards, so
                    // anything reading it during binding sees false.
                    isBookedWithSameGN = false;

                    cmbGroupWithBookedBy.DataSource = cmbGroupNameBTBy;
                    cmbGroupWithBookedBy.DisplayMember = "BookedBy";
                    cmbGroupWithBookedBy.ValueMember = "BookedBy";

                    isBookedWithSameGN = true;

                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd1 = new PrintDocument();
                    string defaultPrinter = pd1.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                }
                #endregion
                #region Branch Wise Open Seat Display
                else if (ReportEnum.ReportValue == (int)SelectedReportEnum.BranchWiseOpenSeat)
                {
                    // Both cnd flags are form fields set on entry, before any check that could
                    // return.
                    cnd_BranchwiseSeat = true;
                    cnd_RouteScheduleCode = true;

                    string filePath = AppShared.ReportFilePath + ReportFileNames.BranchWiseOpenSeatReport;

                    if (ReportEnum.CM_CompanyID == AppShared.Company_Id_RALNOFEN)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BranchWiseOpenSeatReport_RALNOFEN;
                    }
                    else if (ReportEnum.CM_CompanyID == AppShared.Company_Id_ORSRTC)
                    {
                        filePath = AppShared.ReportFilePath + ReportFileNames.BranchWiseOpenSeatReport_LANREVIA;
                    }

                    if (!(File.Exists(filePath)))
                    {
                        lbl_processing.Text = "Please, Wait for downloading Report files...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        Application.DoEvents();
                        // The URL always names the default open seat template, while the
                        // destination is filePath, which may be a company variant chosen above.
                        Boolean Downloadfile = AppShared.DownloadFile(AppShared.DownloadReportUrl + ReportFileNames.BranchWiseOpenSeatReport, filePath);
                        lbl_processing.Visible = false;
                        Application.DoEvents();
                    }

                    ReportDocument rptMemo = new ReportDocument();
                    rptMemo.FileName = filePath;

                    string AsonDate = ReportEnum.JM_JourneyStartDate.ToString(Constants.DateFormat);
                    // The open seat query takes the branch, branch user and branch city together
                    // with the schedule values.
                    DataTable tblCityPickup = ITSDatabase.GetBranchWiseOpenSeat(AppShared.Branch_Id, AppShared.Branch_User_Id, AsonDate, ReportEnum.CM_CompanyID, AppShared.Company_Id_Session,
                                                           ReportEnum.RTM_FromCityID, ReportEnum.RTM_ToCityID, ReportEnum.RM_RouteID, ReportEnum.RT_RouteTimeID, ReportEnum.MainArragementID, AppShared.Branch_CityId, ReportEnum.PSI_IsSameDay);
                    if (tblCityPickup.Rows.Count == 0)
                    {
                        lbl_processing.Text = "Branch Wise Open Seat don't find, Please check TripSheet...";
                        lbl_processing.Visible = true;
                        pbrPleaseWait.Visible = false;
                        return;
                    }
                    pbrPleaseWait.Visible = false;

                    rptMemo.SetDataSource(tblCityPickup);

                    PrintDocument pd = new PrintDocument();
                    string defaultPrinter = pd.PrinterSettings.PrinterName;

                    rptMemo.PrintOptions.PrinterName = defaultPrinter;
                    CrystalViewer.ReportSource = rptMemo;
                    CrystalViewer.Refresh();

                    rptMemo.Load(filePath);

                }
                #endregion Branch Wise Open Seat Display
            }
            catch (Exception ex)
            {
                // On any failure the wait bar hides, the message is shown with a 'Form_Load: '
                // prefix, the full exception text goes to the error log, and the form closes.
                // GC.Collect then forces a collection.
                pbrPleaseWait.Visible = false;
                ZalviRen.Show("Form_Load: " + ex.Message, "Cbm Online", ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("Form_Load: " + ex.ToString());
                Close();
                GC.Collect();
            }
        }
        #endregion
    }
}
