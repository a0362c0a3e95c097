/*
 * Prints tickets for a PNR number, either by opening a web ticket page or by filling a report
 * template with rows from ITSDatabase and sending it to the printer, and exports tickets and GST
 * invoices as PDF files into the application's base directory. Each report method builds a
 * template file name from the company id, branch id and setting flags, downloads the template from
 * DownloadReportUrl when it is missing, loads the rows, and optionally embeds QR images fetched
 * from URLs in the data. It then prints or exports, and disposes the report in finally. Failures
 * are logged, then the exception text is matched against fixed substrings to choose the message
 * shown to the user. The static msgTicketPrint field is shared by every method and holds the last
 * message built.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.SqlClient;
using TelsaRio;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Web;
using System.Collections.Specialized;

namespace TelsaRio.DataBase
{
    /// <summary>
    /// Static, so the message field below is one value for the whole process rather than per call
    /// or per caller.
    /// </summary>
    public static class ITSPrint
    {
        /// <summary>
        /// Last user message built by any method here; each method overwrites it before showing it,
        /// so its value outside a call is whatever the most recent call left.
        /// </summary>
        private static string msgTicketPrint = "";

        #region  public
        /// <summary>
        /// Prints a ticket from rows the caller already loaded and returns true only when the table
        /// had rows and the report printed without throwing. On the new web format it opens the
        /// ticket page and returns false. Unlike the PNR overload, it records no print count.
        /// </summary>
        public static bool PrintTicketByPNRNo(DataTable paraDtPrintData)
        {

            bool isExistTicket = false;
            int _jmPnrNo;
            string ticketUrl;
            CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument = null;

            try
            {
                #region New Ticket Format
                // The web format bypasses templates and printers entirely, and the early return
                // skips everything below, including the template download.
                if (ITSCompanySetting.OS_NewTicketFormat == true)
                {
                    if (paraDtPrintData.Rows.Count > 0)
                    {
                        // Only the first row's pnrNo is used for the page; with zero rows no page
                        // is opened and the method still returns false.
                        _jmPnrNo = AppShared.ConvertToInt32(paraDtPrintData.Rows[0]["pnrNo"]);
                        ticketUrl = ConstructTicketPrintUrl(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.ConvertToInt32(AppShared.IsPrintBranchTicket), _jmPnrNo);
                        System.Diagnostics.Process.Start(ticketUrl);
                    }
                    return isExistTicket;
                }
                #endregion

                #region Declaration
                string _ticketFileName = "";

                // Template name example: company 12 and branch 3 gives "12.rpt" for company
                // tickets and "123.rpt" for branch tickets, both under ReportFilePath; any other
                // report engine uses the web-link company id with ".repx".
                if (SyteVel.PrintReport == AppShared.PrintReport.Crystal)
                {

                    if (AppShared.IsPrintBranchTicket == false)
                    {
                        _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Session + ".rpt";
                    }
                    else
                    {
                        _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Session + AppShared.Branch_Id + ".rpt";
                    }
                }
                else
                {
                    _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Weblink + ".repx";
                }


                // Set before the download and printing so it reflects the row count, but the catch
                // block resets it to false if any later step throws.
                isExistTicket = (paraDtPrintData.Rows.Count > 0);
                // Downloaded only when absent, so a template already on disk is reused as is, even
                // if the server copy has changed.
                if ((!File.Exists(_ticketFileName)))
                {
                    AppShared.DownloadFile(AppShared.DownloadReportUrl + Path.GetFileName(_ticketFileName), _ticketFileName);
                }

                #endregion

                #region Print 
                if (paraDtPrintData.Rows.Count > 0)
                {
                    reportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                    reportDocument.FileName = _ticketFileName;

                    // Here the QR download is not wrapped in its own try, so a failed fetch jumps
                    // to the outer catch and nothing is printed.
                    if (ITSCompanySetting.OS_PRINTQRCodeInTicket == true)
                    {
                        if(AppShared.SafeString(paraDtPrintData.Rows[0]["QRData"])!="" )
                        {
                            string item = AppShared.SafeString(paraDtPrintData.Rows[0]["QRData"]);
                            byte[] imageBytes = null;
                            System.Net.WebClient webClient = new System.Net.WebClient();
                            // QRData holds a URL; the downloaded bytes go into the QRCodeImg
                            // column, and this must happen before SetDataSource so the report
                            // binds the image. Only row 0 is filled.
                            imageBytes = webClient.DownloadData(item);
                            paraDtPrintData.Rows[0]["QRCodeImg"] = imageBytes;
                        }
                    }
                    reportDocument.SetDataSource(paraDtPrintData);

                    // Looks up a paper named "Custom" on the default printer; if none matches,
                    // GetPaperSize's fallback value is cast instead.
                    if (SyteVel.IsSetDefaultPageSize == true)
                    {
                        reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)GetPaperSize(GetDefaultPrinter(), "Custom");
                    }

                    reportDocument.Refresh();
                    // The page count comes from the formatted report, so the print call below
                    // covers pages up to the last one the engine produced.
                    int pageCount = reportDocument.FormatEngine.GetLastPageNumber(new CrystalDecisions.Shared.ReportPageRequestContext());

                    // Copy count and collation come from the SyteVel settings.
                    reportDocument.PrintToPrinter(SyteVel.IntCopyPrint, SyteVel.CollateCopyPrint, 0, pageCount);
                }
                else
                {
                    // Empty table: nothing is printed, and the user sees a notice while the method
                    // returns false.
                    msgTicketPrint = ITSLanguage.Language.NO_USER_PROFILE_DATA_TO_PRINT;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Question);
                }
                #endregion

            }
            catch (System.Exception ex)
            {
                // Any exception makes the result false, even if printing had already started.
                isExistTicket = false;

                AppShared.SetErrorLog("PrintTicketByPNRNo : " + ex.ToString());

                // The same text matching appears in every catch here. ex.ToString() includes the
                // message, inner exceptions and stack trace, so substrings can match anywhere in
                // that text. Exceptions matching none of the checks are logged only, and the user
                // sees nothing.
                string searchDriver1 = "Driver";
                string searchDriver2 = "is not specified in the machine";
                string searchDatabase1 = "doesn't exist";
                string searchDatabase3 = "procedure";
                string searchDatabase4 = "Login failed";
                string searchDatabase5 = "no current database";
                string searchDatabase6 = "Stored Procedure";

                // Checked first and without regard to case, so "driver", "Login failed" or "no
                // current database" anywhere wins over the later checks. Example: an exception
                // reading "Login failed for user" shows ERROR_DATA_NOT_SEND.
                if (ex.ToString().ToUpper().Contains(searchDriver1.ToUpper()) || ex.ToString().ToUpper().Contains(searchDriver2.ToUpper()) ||
                    ex.ToString().ToUpper().Contains(searchDatabase4.ToUpper()) || ex.ToString().ToUpper().Contains(searchDatabase5.ToUpper()))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DATA_NOT_SEND;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
                else if (ex.ToString().Contains(searchDatabase1) && ex.ToString().Contains(searchDatabase3) ||
                    ex.ToString().Contains(searchDatabase3) || ex.ToString().Contains(searchDatabase6))
                {
                    // Reached for any text containing lowercase "procedure" or "Stored Procedure"
                    // that the first check did not catch; for example, "Could not find stored
                    // procedure" lands here.
                    msgTicketPrint = ITSLanguage.Profile.ERROR_PLEASE_RECONFIG_THE_SYSTEM;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Information);
                }
                else if (ex.ToString().Contains(searchDriver2))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DRIVER;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
                else if (ex.ToString().Contains(searchDatabase1))
                {
                    // "doesn't exist" without any "procedure" text ends here with the database
                    // error message.
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DATABASE;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
            }
            finally
            {
                // The report is released on every outcome: printed or failed.
                if (reportDocument != null)
                    reportDocument.Dispose();
            }
            // False for the web format, for an empty table and after any exception.
            return isExistTicket;
        }
        /// <summary>
        /// Prints, or with paraExport exports to PDF, the ticket for one PNR, fetching its rows
        /// from ITSDatabase. Returns true only when the print path found rows and finished without
        /// throwing; the web format and the export path leave it false.
        /// </summary>
        public static bool PrintTicketByPNRNo(int paraJM_PNRNo, bool paraExport)
        {
            bool isExistTicket = false;
            string ticketUrl;
            CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument = null;

            try
            {
                #region New Ticket Format
                // The web format ignores paraExport, so even an export request only opens the
                // ticket page.
                if (ITSCompanySetting.OS_NewTicketFormat == true)
                {
                    ticketUrl = ConstructTicketPrintUrl(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.ConvertToInt32(AppShared.IsPrintBranchTicket), paraJM_PNRNo);
                    System.Diagnostics.Process.Start(ticketUrl);
                    return isExistTicket;
                }
                #endregion

                #region Declaration
                string _ticketFileName = "";
                // Same naming rule as the table overload; the export path later swaps this name
                // for a "_PDF" template.
                if (SyteVel.PrintReport == AppShared.PrintReport.Crystal)
                {

                    if (AppShared.IsPrintBranchTicket == false)
                    {
                        _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Session + ".rpt";
                    }
                    else
                    {
                        _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Session + AppShared.Branch_Id + ".rpt";
                    }
                }
                else
                {
                    _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Weblink + ".repx";
                }

                if ((!File.Exists(_ticketFileName)))
                {
                    AppShared.DownloadFile(AppShared.DownloadReportUrl + Path.GetFileName(_ticketFileName), _ticketFileName);
                }

                // Created before the print/export split so the finally block disposes it on either
                // path.
                reportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                #endregion

                if (paraExport == false)
                {
                    #region Print
                    DataTable _printdt;
                    string commentsForRePrint = "";

                    // When enabled, a modal reason dialog appears before the data fetch; its Tag
                    // is read after it closes, whatever DialogResult it returned, and passed as
                    // the reprint comment.
                    if (SyteVel.BM_IsAskReprintReason == true)
                    {
                        frmReprintReason reprintReason = new frmReprintReason("TIC");
                        DialogResult rrResult = reprintReason.ShowDialog();
                        commentsForRePrint = reprintReason.Tag.ToString();
                        reprintReason.Dispose();
                    }

                    // The comment reaches FetchTicketPrintData together with the PNR, so the
                    // reason is supplied before any row is printed.
                    _printdt = ITSDatabase.FetchTicketPrintData(paraJM_PNRNo, commentsForRePrint);

                    isExistTicket = (_printdt.Rows.Count > 0);

                    if (_printdt.Rows.Count > 0)
                    {
                        reportDocument.FileName = _ticketFileName;

                        // The QR fetch has its own try: a failed download is logged and the ticket
                        // still prints, just without the image. Only row 0 is filled.
                        if (ITSCompanySetting.OS_PRINTQRCodeInTicket == true)
                        {
                            try
                            {
                                if (AppShared.SafeString(_printdt.Rows[0]["QRData"]) != "")
                                {
                                    string item = AppShared.SafeString(_printdt.Rows[0]["QRData"]);
                                    byte[] imageBytes = null;
                                    System.Net.WebClient webClient = new System.Net.WebClient();
                                    imageBytes = webClient.DownloadData(item);
                                    _printdt.Rows[0]["QRCodeImg"] = imageBytes;
                                }
                            }
                            catch (System.Exception ex)
                            {
                                AppShared.SetErrorLog("PrintTicketByPNRNo : " + ex.ToString());
                            }
                        }
                        reportDocument.SetDataSource(_printdt);

                        // Both branches print the same way; this one first points the report at
                        // the default printer with the "Custom" paper size and a fixed paper
                        // source.
                        if (SyteVel.IsSetDefaultPageSize == true)
                        {
                            string printerName = GetDefaultPrinter();
                            reportDocument.PrintOptions.PrinterName = printerName;
                            reportDocument.PrintOptions.CustomPaperSource = new PaperSource();
                            reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)GetPaperSize(GetDefaultPrinter(), "Custom");
                            reportDocument.PrintOptions.PaperSource = (CrystalDecisions.Shared.PaperSource)0;
                            int pageCount = reportDocument.FormatEngine.GetLastPageNumber(new CrystalDecisions.Shared.ReportPageRequestContext());
                            reportDocument.PrintToPrinter(SyteVel.IntCopyPrint, SyteVel.CollateCopyPrint, 0, pageCount);
                            // DoEvents lets pending window messages run after the blocking print
                            // call. The print count is recorded only after PrintToPrinter
                            // returned, so a throw while printing leaves the count unchanged.
                            Application.DoEvents();
                            ITSDatabase.SetTicketPrintCount(paraJM_PNRNo);
                        }
                        else
                        {
                            // Without the page-size setting, the printer and paper come from the
                            // template itself.
                            int pageCount = reportDocument.FormatEngine.GetLastPageNumber(new CrystalDecisions.Shared.ReportPageRequestContext());
                            reportDocument.PrintToPrinter(SyteVel.IntCopyPrint, SyteVel.CollateCopyPrint, 0, pageCount);
                            Application.DoEvents();
                            ITSDatabase.SetTicketPrintCount(paraJM_PNRNo);
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Export
                    // Export uses its own data query and, below, its own template, both distinct
                    // from the print path.
                    DataTable _printdt = ITSDatabase.FetchTicketPrintData_PDF(paraJM_PNRNo);
                    if (_printdt.Rows.Count > 0)
                    {
                        // Example: company 12, branch 3 gives "12_PDF.rpt", or "123_PDF.rpt" for
                        // branch tickets.
                        if (SyteVel.PrintReport == AppShared.PrintReport.Crystal)
                        {

                            if (AppShared.IsPrintBranchTicket == false)
                            {
                                _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Session + "_PDF.rpt";
                            }
                            else
                            {
                                _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Session + AppShared.Branch_Id + "_PDF.rpt";
                            }
                        }
                        else
                        {
                            _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Weblink + "_PDF.repx";
                        }

                        if ((!File.Exists(_ticketFileName)))
                        {
                            AppShared.DownloadFile(AppShared.DownloadReportUrl + Path.GetFileName(_ticketFileName), _ticketFileName);
                        }

                        msgTicketPrint = "";
                        // Checked before the export writes the file, so the first prefix is used
                        // when a PDF for this PNR was already present, and the second when it is
                        // new. The path is the base directory plus the PNR, e.g. "1001.pdf".
                        if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + paraJM_PNRNo.ToString() + ".pdf"))
                        {
                            msgTicketPrint = ITSLanguage.Language.SUCCESSFUL_EXCEL + AppDomain.CurrentDomain.BaseDirectory + paraJM_PNRNo.ToString() + ".pdf";
                        }
                        else
                        {
                            msgTicketPrint = ITSLanguage.Language.EXPORT_TO_PDF_SUCCESS + AppDomain.CurrentDomain.BaseDirectory + paraJM_PNRNo.ToString() + ".pdf";
                        }

                        // The template is assigned only here, after the export name has been
                        // resolved.
                        reportDocument.FileName = _ticketFileName;

                        if (ITSCompanySetting.OS_PRINTQRCodeInTicket == true)
                        {
                            try
                            {
                                // Unlike the print path, every row gets its QR image. Because one
                                // try surrounds the loop, a failed download stops the remaining
                                // rows, while the export still goes ahead.
                                for (int i = 0; i < _printdt.Rows.Count; i++)
                                {
                                    if (AppShared.SafeString(_printdt.Rows[i]["QRData"]) != "")
                                    {
                                        string item = AppShared.SafeString(_printdt.Rows[i]["QRData"]);
                                        byte[] imageBytes = null;
                                        System.Net.WebClient webClient = new System.Net.WebClient();
                                        imageBytes = webClient.DownloadData(item);
                                        _printdt.Rows[i]["QRCodeImg"] = imageBytes;
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                AppShared.SetErrorLog("PrintTicketByPNRNo : " + ex.ToString());
                            }
                        }
                        reportDocument.SetDataSource(_printdt);
                        // Refresh runs after the data source is set and before the export.
                        reportDocument.Refresh();

                        // Written to BaseDirectory plus "<PNR>.pdf", the same path the message
                        // above names.
                        reportDocument.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, AppDomain.CurrentDomain.BaseDirectory + paraJM_PNRNo.ToString() + ".pdf");

                        ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Information);
                    }
                    else
                    {
                        // No export rows: only an error notice, and no file is written.
                        ZalviRen.Show(ITSLanguage.Language.NO_RECORD_TO_EXPORT, Program.strTitle, ZalviRen.MessageIcon.Error);
                    }
                    #endregion
                }
                // Runs after both paths finish without error, letting queued UI messages process
                // before returning.
                Application.DoEvents();

            }
            catch (System.Exception ex)
            {
                isExistTicket = false;

                AppShared.SetErrorLog("PrintTicketByPNRNo : " + ex.ToString());

                string searchDriver1 = "Driver";
                string searchDriver2 = "is not specified in the machine";
                string searchDatabase1 = "doesn't exist";
                string searchDatabase3 = "procedure";
                string searchDatabase4 = "Login failed";
                string searchDatabase5 = "no current database";
                string searchDatabase6 = "Stored Procedure";

                if (ex.ToString().ToUpper().Contains(searchDriver1.ToUpper()) || ex.ToString().ToUpper().Contains(searchDriver2.ToUpper()) ||
                    ex.ToString().ToUpper().Contains(searchDatabase4.ToUpper()) || ex.ToString().ToUpper().Contains(searchDatabase5.ToUpper()))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DATA_NOT_SEND;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
                else if (ex.ToString().Contains(searchDatabase1) && ex.ToString().Contains(searchDatabase3) ||
                    ex.ToString().Contains(searchDatabase3) || ex.ToString().Contains(searchDatabase6))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_PLEASE_RECONFIG_THE_SYSTEM;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Information);
                }
                else if (ex.ToString().Contains(searchDriver2))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DRIVER;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
                else if (ex.ToString().Contains(searchDatabase1))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DATABASE;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
            }
            finally
            {
                // The report is released on every outcome: printed, exported, no rows or failed.
                if (reportDocument != null)
                    reportDocument.Dispose();
            }
            return isExistTicket;
        }
        /// <summary>
        /// Prints the GST invoice for a PNR and returns true when invoice rows existed and printing
        /// finished without throwing. It records a print count the same way ticket printing does.
        /// </summary>
        public static bool PrintInvoiceByPNRNo(int paraJM_PNRNo)
        {
            bool isExistTicket = false;
            CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument = null;
            try
            {
                string _ticketFileName = "";
                if (SyteVel.PrintReport == AppShared.PrintReport.Crystal)
                {
                    // With OS_PrintGSTInvoice set the company-wide "GstInv.rpt" is used; otherwise
                    // the branch id is appended. Example: company 12, branch 3 gives
                    // "12GstInv.rpt" or "123GstInv.rpt".
                    if (SyteVel.OS_PrintGSTInvoice)
                        _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Session + "GstInv.rpt";
                    else
                        _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Session +AppShared.Branch_Id+"GstInv.rpt";
                }
                else
                {
                    _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Weblink + ".repx";
                }

                if (!File.Exists(_ticketFileName))
                {
                    // A "TKT\" folder is ensured under ReportFilePath, and the download URL
                    // includes that subfolder, while the file is saved at the template name built
                    // above.
                    if (!Directory.Exists(AppShared.ReportFilePath + @"TKT\"))
                    {
                        DirectoryInfo directoryInfo = Directory.CreateDirectory(AppShared.ReportFilePath + @"TKT\");
                    }
                    AppShared.DownloadFile(AppShared.DownloadReportUrl + @"TKT\" + Path.GetFileName(_ticketFileName), _ticketFileName);
                }

                reportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                // Rows come from the GST invoice query; with none, nothing is printed and no count
                // is recorded, and no message is shown.
                DataTable _printdt = ITSDatabase.FetchTicketPrintData_GSTInv(paraJM_PNRNo);

                isExistTicket = (_printdt.Rows.Count > 0);
                if (_printdt.Rows.Count > 0)
                {
                    reportDocument.FileName = _ticketFileName;
                    reportDocument.SetDataSource(_printdt);
                    int pageCount = reportDocument.FormatEngine.GetLastPageNumber(new CrystalDecisions.Shared.ReportPageRequestContext());
                    // Unlike ticket printing, no page-size or printer override and no QR images
                    // apply here.
                    reportDocument.PrintToPrinter(SyteVel.IntCopyPrint, SyteVel.CollateCopyPrint, 0, pageCount);
                    Application.DoEvents();
                    ITSDatabase.SetTicketPrintCount(paraJM_PNRNo);
                }
                Application.DoEvents();
            }
            catch (System.Exception ex)
            {
                // The catch mirrors the ticket methods, but the log entry carries the ticket
                // method's label.
                isExistTicket = false;

                AppShared.SetErrorLog("PrintTicketByPNRNo : " + ex.ToString());

                string searchDriver1 = "Driver";
                string searchDriver2 = "is not specified in the machine";
                string searchDatabase1 = "doesn't exist";
                string searchDatabase3 = "procedure";
                string searchDatabase4 = "Login failed";
                string searchDatabase5 = "no current database";
                string searchDatabase6 = "Stored Procedure";

                if (ex.ToString().ToUpper().Contains(searchDriver1.ToUpper()) || ex.ToString().ToUpper().Contains(searchDriver2.ToUpper()) ||
                    ex.ToString().ToUpper().Contains(searchDatabase4.ToUpper()) || ex.ToString().ToUpper().Contains(searchDatabase5.ToUpper()))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DATA_NOT_SEND;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
                else if (ex.ToString().Contains(searchDatabase1) && ex.ToString().Contains(searchDatabase3) ||
                    ex.ToString().Contains(searchDatabase3) || ex.ToString().Contains(searchDatabase6))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_PLEASE_RECONFIG_THE_SYSTEM;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Information);
                }
                else if (ex.ToString().Contains(searchDriver2))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DRIVER;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
                else if (ex.ToString().Contains(searchDatabase1))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DATABASE;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
            }
            finally
            {
                // The report is released on every outcome: printed, no rows or failed.
                if (reportDocument != null)
                    reportDocument.Dispose();
            }
            return isExistTicket;
        }
        #endregion

        #region Print
        /// <summary>
        /// Returns the RawKind of the first paper size on the named printer whose PaperName equals
        /// sPaperSizeName exactly, case-sensitive. If nothing matches it returns 256.
        /// </summary>
        public static int GetPaperSize(string sPrinterName, string sPaperSizeName)
        {
            PrintDocument pd = new PrintDocument();
            // Setting the name makes PaperSizes list that printer's papers; each call builds a
            // fresh PrintDocument.
            pd.PrinterSettings.PrinterName = sPrinterName;  //conn to printer
            for (int i = 0; i < pd.PrinterSettings.PaperSizes.Count; i++)
            {
                int rawKind;
                rawKind = pd.PrinterSettings.PaperSizes[i].RawKind;

                if (pd.PrinterSettings.PaperSizes[i].PaperName == sPaperSizeName)
                {
                    return rawKind;
                }

            }
            // The no-match value; callers cast it straight into the report's paper size.
            return 256;
        }
        /// <summary>
        /// Walks the installed printers, reusing one PrinterSettings object, and returns the first
        /// one marked as the system default, or an empty string when none is.
        /// </summary>
        public static string GetDefaultPrinter()
        {
            PrinterSettings settings = new PrinterSettings();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                settings.PrinterName = printer;
                // IsDefaultPrinter is evaluated against the name just assigned, so the order of
                // assignment and check matters.
                if (settings.IsDefaultPrinter)
                {
                    return printer;
                }
            }
            return string.Empty;
        }
        #endregion Print
        #region GST Invoice
        /// <summary>
        /// Exports the GST invoice for a PNR to "&lt;PNR&gt;_gst.pdf" in the base directory and
        /// shows a message. The return value says only whether invoice rows existed; the export and
        /// the message run either way.
        /// </summary>
        public static bool GSTInvoicePdf(int paraJM_PNRNo)
        {
            bool isExistTicket = false;
            CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument = null;
            try
            {
                string _ticketFileName = "";
                if (SyteVel.PrintReport == AppShared.PrintReport.Crystal)
                {
                    if (SyteVel.OS_PrintGSTInvoice)
                        _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Session + "GstInv.rpt";
                    else
                        _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Session + AppShared.Branch_Id + "GstInv.rpt";
                }
                else
                {
                    _ticketFileName = AppShared.ReportFilePath + AppShared.Company_Id_Weblink + ".repx";
                }

                if (!File.Exists(_ticketFileName))
                {
                    if (!Directory.Exists(AppShared.ReportFilePath + @"TKT\"))
                    {
                        DirectoryInfo directoryInfo = Directory.CreateDirectory(AppShared.ReportFilePath + @"TKT\");
                    }
                    // First attempt fetches from the "TKT\" subfolder URL; the returned flag is
                    // not checked.
                    bool isDownload = AppShared.DownloadFile(AppShared.DownloadReportUrl + @"TKT\" + Path.GetFileName(_ticketFileName), _ticketFileName);
                }

                reportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                DataTable _printdt = ITSDatabase.FetchTicketPrintData_GSTInv(paraJM_PNRNo);

                isExistTicket = (_printdt.Rows.Count > 0);
                if (_printdt.Rows.Count > 0)
                {
                    // Only when rows exist and the first download left no file, a second attempt
                    // uses the URL without the subfolder.
                    if (!File.Exists(_ticketFileName))
                    {
                        bool isDownload = AppShared.DownloadFile(AppShared.DownloadReportUrl + Path.GetFileName(_ticketFileName), _ticketFileName);
                    }
                }

                msgTicketPrint = "";
                // Tested before exporting: an existing "_gst.pdf" selects the first message
                // prefix, and a new one selects the second.
                if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + paraJM_PNRNo.ToString() + "_gst.pdf"))
                {
                    msgTicketPrint = ITSLanguage.Language.SUCCESSFUL_EXCEL + AppDomain.CurrentDomain.BaseDirectory + paraJM_PNRNo.ToString() + "_gst.pdf";
                }
                else
                {
                    msgTicketPrint = ITSLanguage.Language.EXPORT_TO_PDF_SUCCESS + AppDomain.CurrentDomain.BaseDirectory + paraJM_PNRNo.ToString() + "_gst.pdf";
                }

                reportDocument.FileName = _ticketFileName;
                // Set even when the table is empty; the report then exports with no rows.
                reportDocument.SetDataSource(_printdt);
                reportDocument.Refresh();

                // Example: PNR 1001 writes "1001_gst.pdf" into
                // AppDomain.CurrentDomain.BaseDirectory.
                reportDocument.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, AppDomain.CurrentDomain.BaseDirectory + paraJM_PNRNo.ToString() + "_gst.pdf");

                ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Information);
            }
            catch (System.Exception ex)
            {
                // Failures use the same substring matching as the ticket methods, logged under
                // this method's name.
                isExistTicket = false;

                AppShared.SetErrorLog("GSTInvoicePdf : " + ex.ToString());

                string searchDriver1 = "Driver";
                string searchDriver2 = "is not specified in the machine";
                string searchDatabase1 = "doesn't exist";
                string searchDatabase3 = "procedure";
                string searchDatabase4 = "Login failed";
                string searchDatabase5 = "no current database";
                string searchDatabase6 = "Stored Procedure";

                if (ex.ToString().ToUpper().Contains(searchDriver1.ToUpper()) || ex.ToString().ToUpper().Contains(searchDriver2.ToUpper()) ||
                    ex.ToString().ToUpper().Contains(searchDatabase4.ToUpper()) || ex.ToString().ToUpper().Contains(searchDatabase5.ToUpper()))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DATA_NOT_SEND;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
                else if (ex.ToString().Contains(searchDatabase1) && ex.ToString().Contains(searchDatabase3) ||
                    ex.ToString().Contains(searchDatabase3) || ex.ToString().Contains(searchDatabase6))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_PLEASE_RECONFIG_THE_SYSTEM;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Information);
                }
                else if (ex.ToString().Contains(searchDriver2))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DRIVER;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
                else if (ex.ToString().Contains(searchDatabase1))
                {
                    msgTicketPrint = ITSLanguage.Profile.ERROR_DATABASE;
                    ZalviRen.Show(msgTicketPrint, Program.strTitle, ZalviRen.MessageIcon.Error);
                }
            }
            finally
            {
                // The report is released on every outcome: exported or failed.
                if (reportDocument != null)
                    reportDocument.Dispose();
            }
            return isExistTicket;
        }


        #endregion

        #region New Ticket
        /// <summary>
        /// Builds the web ticket page address from the company, branch, branch-agent flag and PNR
        /// plus a fixed version value. Each value is URL-encoded, and the result is opened by the
        /// print overloads.
        /// </summary>
        public static string ConstructTicketPrintUrl(int companyId, int branchId, int isBranchAgent, int pnrNo)
        {
            string url = "https://tickets.example/new/index.aspx";

            // The parameters are listed in the order they should appear; NameValueCollection keeps
            // insertion order, so the query string follows this order.
            NameValueCollection queryStringParameters = new NameValueCollection()
            {
                { "companyId", companyId.ToString() },
                { "branchId", branchId.ToString() },
                { "isBranchAgent", isBranchAgent.ToString() },
                { "pnrNo", pnrNo.ToString() },
                { "versionNumber", "W1.3.715.1"}
            };

            var urlBuilder = new System.Text.StringBuilder(url);
            urlBuilder.Append("?");

            // Each pair is appended as "key=value&"; keys are not encoded, only values. Example:
            // company 5, branch 2, flag 1, PNR 1001 gives
            // "?companyId=5&branchId=2&isBranchAgent=1&pnrNo=1001&versionNumber=…&".
            foreach (var parameter in queryStringParameters.AllKeys)
            {
                urlBuilder.AppendFormat("{0}={1}&", parameter, HttpUtility.UrlEncode(queryStringParameters[parameter]));
            }

            // TrimEnd removes the trailing "&" left by the loop, so the address ends with the last
            // value.
            return urlBuilder.ToString().TrimEnd('&');
        }
        #endregion

    }
}
