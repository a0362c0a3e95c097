/*
 * Handles the click that prints the arrangement report for the selected journey, using the report
 * chosen in CmbReports, the route-time combo and the print check boxes. It first runs gate checks:
 * an 8:59 AM route time is only allowed with reports 4 to 8, and a checked pending-payment box
 * needs a Yes confirmation. Report 29 goes to bulk ticket printing. Reports 4 to 8 go either to a
 * web page built from ArrSelectedValues or to the Crystal report form. Every other report goes
 * either to the local arrangement dialog or to the same web page. All branches read and write the
 * shared ArrSelectedValues object, and exceptions are only logged.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Web;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {

        #region Arragement Report In Gujrait

        /// <summary>
        /// Any exception thrown anywhere in the handler lands in the outer catch, which logs it
        /// without showing a message, so the click then simply does nothing visible.
        /// </summary>
        private void cmdArragementReportGujrait_Click(object sender, EventArgs e)
        {
            try
            {

                // The route-time text is matched as a substring, so "8:59 AM" anywhere in the
                // combo text triggers this gate, and only reports 4, 5, 6, 7 and 8 may go on.
                if (cmb_RouteTimeCount.Text.Contains("8:59 AM"))
                {
                    if ((AppShared.ConvertToInt32(CmbReports.SelectedValue) != 4) && (AppShared.ConvertToInt32(CmbReports.SelectedValue) != 5) && (AppShared.ConvertToInt32(CmbReports.SelectedValue) != 6) && (AppShared.ConvertToInt32(CmbReports.SelectedValue) != 7) && (AppShared.ConvertToInt32(CmbReports.SelectedValue) != 8))
                    {
                        string strWarning = "Time 8:59 AM not Applicable for New Arrangement Report";
                        ZalviRen.Show(strWarning, BusMsgBoxTitle, ZalviRen.MessageIcon.Warning);
                        // Focus moves to the journey date so the user can pick another journey;
                        // the return value of Focus is ignored.
                        bool IsSuccess = cmbJourneyDate.Focus();
                        return;
                    }
                }


                // With the box checked, the user must answer Yes, and the default button is No
                // (Button2). Any other answer returns with focus on the check box.
                if (chkPrintWithPendingPay.Checked == true)
                {

                    if (ZalviRen.Show("Are You Sure To Print Arragement Report With Out Pending Amount..? ", BusMsgBoxTitle, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                    {
                    }
                    else
                    {
                        bool IsSuccess = chkPrintWithPendingPay.Focus();
                        return;
                    }
                }

                if (AppShared.ConvertToInt32(CmbReports.SelectedValue) == 29)//Ticket List
                {
                    // Report 29 fetches the bulk ticket rows for the current journey and hands
                    // them to the modal progress form, which blocks until printing ends.
                    DataTable DtStoreTicketsPrint = SelvoLin.FetchBulkTicketPrintData(ArrSelectedValues);
                    ITSProgress MyProgres = new ITSProgress(DtStoreTicketsPrint);
                    DialogResult BulkTicketPrintResult = MyProgres.ShowDialog();
                }
                else if (CmbReports.SelectedValue.ToString() == "4" || CmbReports.SelectedValue.ToString() == "5" || CmbReports.SelectedValue.ToString() == "6" || CmbReports.SelectedValue.ToString() == "7" || CmbReports.SelectedValue.ToString() == "8")
                {
                    if (chkPrintRelet.Checked == true)
                    {
                        // Filtering a copy keeps the DefaultView filter of the shared
                        // dtRouteTimeCount table unchanged for other code that reads it.
                        DataTable dtItem = dtRouteTimeCount.Copy();
                        if (dtItem.Rows.Count > 0)
                        {
                            // An empty table is left unfiltered, and the count check below then
                            // skips the web report.
                            dtItem.DefaultView.RowFilter = "RT_RouteTimeID = " + AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                        }
                        dtItem = dtItem.DefaultView.ToTable();
                        if (dtItem.Rows.Count > 0)
                        {
                            int frmvalue = AppShared.ConvertToInt32(CmbReports.SelectedValue);
                            // Report 8 reaches this point but fails this check, so on this path it
                            // opens nothing and only resets the cursor.
                            if (frmvalue == 1 || frmvalue == 4 || frmvalue == 5 || frmvalue == 6 || frmvalue == 7)
                            {
                                // The journey is saved before the web report opens; the result is
                                // not checked, so the page opens either way.
                                bool JourneyAdd = ITSDatabase.AddJourneyMaincs(ArrSelectedValues);
                                try
                                {
                                    string strNewRouteURL = "";

                                    string ReportCriteria = "";

                                    string myDate = "";
                                    // For a start date of 5 March 2024 this gives "05-Mar-24 ",
                                    // and the month text depends on the current culture.
                                    myDate = ArrSelectedValues.JM_JourneyStartDate.ToString("dd-MMM-yy") + " ";

                                    // The fields are joined with " ," in a fixed order, so the
                                    // page can read them by position, and the trailing space of
                                    // myDate yields a double space before the first comma. The
                                    // last field is the date in yyyy/M/d form, for example
                                    // 2024/3/5 under a culture whose date separator is a slash,
                                    // followed by the same-day flag.
                                    ReportCriteria = myDate
                                                    + " ," + ArrSelectedValues.CM_CompanyID
                                                    + " ," + ArrSelectedValues.RM_RouteID
                                                    + " ," + ArrSelectedValues.RT_RouteTimeID
                                                    + " ," + ArrSelectedValues.RTM_FromCityID
                                                    + " ," + ArrSelectedValues.RTM_ToCityID
                                                    + " ," + ArrSelectedValues.JM_JourneyStartTime
                                                    + " ," + ArrSelectedValues.JM_JourneyCityTime
                                                    + " ," + ArrSelectedValues.MainArragementID
                                                    + " ," + AppShared.Branch_CityId
                                                    + " ," + AppShared.Branch_Id
                                                    + " ," + AppShared.Branch_User_Id
                                                    + " ," + ArrSelectedValues.JM_JourneyStartDate.ToString("yyyy/M/d")
                                                    + " ," + ArrSelectedValues.PSI_IsSameDay;

                                    string strBranchCode = AppShared.EncryptString(AppShared.CurrentUserName, AppShared.SecretKey);
                                    string strBranchPassword = AppShared.EncryptString(AppShared.CurrentUserPassword, AppShared.SecretKey);
                                    string strBranchID = AppShared.EncryptString(AppShared.Branch_Code, AppShared.SecretKey);

                                    strBranchCode = HttpUtility.UrlEncode(strBranchCode);
                                    strBranchPassword = HttpUtility.UrlEncode(strBranchPassword);
                                    strBranchID = HttpUtility.UrlEncode(strBranchID);

                                    // The criteria are appended without URL encoding after the
                                    // fixed prefix "1,16, ", so the spaces and commas go into the
                                    // PN value as they are.
                                    strNewRouteURL = "http://" + @AppShared.DomainName + "/Arrval.aspx?PN=" +"1,16, " + ReportCriteria;
                                    Process myURL = new Process();
                                    // UseShellExecute lets the operating system open the http
                                    // address in the default browser. Without it, Start would
                                    // treat the URL as an executable path and fail.
                                    myURL.StartInfo.UseShellExecute = true;
                                    myURL.StartInfo.FileName = strNewRouteURL;
                                    myURL.Start();
                                }
                                catch (Exception ex)
                                {
                                    // A failure here is logged and the handler goes on, so the
                                    // cursor is still reset below.
                                    AppShared.SetErrorLog("Retrive Values & No value Retrived from Deacryption: " + ex.ToString());
                                }
                            }
                        }
                        Cursor = System.Windows.Forms.Cursors.Default;
                    }
                    else
                    {
                        // The report name and numeric value are stored on the shared
                        // ArrSelectedValues before the form is built, so ITSCrystalReports can
                        // pick the report layout from them. The form is shown modelessly.
                        ArrSelectedValues.ReportName = CmbReports.Text;
                        ArrSelectedValues.ReportValue = AppShared.ConvertToInt32(CmbReports.SelectedValue);
                        ITSCrystalReports FrmCrystalReports = new ITSCrystalReports(ArrSelectedValues);
                        FrmCrystalReports.Show();
                    }
                }
                else
                {
                    // An unchecked box prints the local arrangement report, and a checked box
                    // opens the web report instead.
                    if (chkPrintRelet1.Checked == false)
                    {
                        ArrSelectedValues.PickUpName = "";
                        DataTable dtItem = dtFromCity.Copy();
                        if (dtItem.Rows.Count > 0)
                        {
                            // Single quotes are doubled to escape them inside the RowFilter string
                            // literal, so the point O'Neil becomes 'O''Neil'.
                            dtItem.DefaultView.RowFilter = "PM_PointName = '" + cmbFromCity.Text.Replace("'", "''") + "'";
                        }
                        dtItem = dtItem.DefaultView.ToTable();
                        if (dtItem.Rows.Count > 0)
                        {
                            // The pickup name takes the Gujarati city name of the first matching
                            // point.
                            ArrSelectedValues.PickUpName = AppShared.SafeString(dtItem.Rows[0]["CTM_CityName_GJ"]);
                        }
                        // The sub-route text joins the from and to names with a fixed Gujarati
                        // separator word.
                        ArrSelectedValues.SubRoute = cmbFromCity.Text + " થી " + cmbToCity.Text;
                        if (dtFromCity.Rows.Count > 0)
                        {
                            // When no point matched, the Gujarati name from the first row of the
                            // full dtFromCity table is used as the pickup name.
                            if (ArrSelectedValues.PickUpName == "")
                            {
                                ArrSelectedValues.PickUpName = AppShared.SafeString(dtFromCity.Rows[0]["CTM_CityName_GJ"]);
                            }
                        }

                        // Any "STOP" text is stripped from the pickup name before the report shows
                        // it.
                        ArrSelectedValues.PickUpName = ArrSelectedValues.PickUpName.Replace("STOP", "");
                        ArrSelectedValues.PickUpName = ArrSelectedValues.PickUpName.Replace(" ", " ");
                        // Pending UI messages are processed before the modal report dialog opens.
                        Application.DoEvents();

                        ITSArrangementReport FrmArrReports = new ITSArrangementReport(ArrSelectedValues);
                        DialogResult ArragementReportresult = FrmArrReports.ShowDialog();
                    }
                    else
                    {
                        // This filtered copy is not used further. Unlike the reports 4 to 8 path,
                        // the journey is saved and the web report is opened whatever the row count
                        // is.
                        DataTable dtItem = dtRouteTimeCount.Copy();
                        if (dtItem.Rows.Count > 0)
                        {
                            dtItem.DefaultView.RowFilter = "RT_RouteTimeID = " + AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                        }
                        dtItem = dtItem.DefaultView.ToTable();
                        bool JourneyAdd = ITSDatabase.AddJourneyMaincs(ArrSelectedValues);

                        try
                        {
                            int frmvalue = AppShared.ConvertToInt32(CmbReports.SelectedValue);
                            string strNewRouteURL = "";

                            string ReportCriteria = "";

                            string myDate = "";
                            myDate = ArrSelectedValues.JM_JourneyStartDate.ToString("dd-MMM-yy") + " ";

                            // These criteria match the reports 4 to 8 path but lack the final
                            // same-day flag, so they carry one field fewer.
                            ReportCriteria = myDate
                                            + " ," + ArrSelectedValues.CM_CompanyID
                                            + " ," + ArrSelectedValues.RM_RouteID
                                            + " ," + ArrSelectedValues.RT_RouteTimeID
                                            + " ," + ArrSelectedValues.RTM_FromCityID
                                            + " ," + ArrSelectedValues.RTM_ToCityID
                                            + " ," + ArrSelectedValues.JM_JourneyStartTime
                                            + " ," + ArrSelectedValues.JM_JourneyCityTime
                                            + " ," + ArrSelectedValues.MainArragementID
                                            + " ," + AppShared.Branch_CityId
                                            + " ," + AppShared.Branch_Id
                                            + " ," + AppShared.Branch_User_Id
                                            + " ," + ArrSelectedValues.JM_JourneyStartDate.ToString("yyyy/M/d");


                            string strBranchCode = AppShared.EncryptString(AppShared.CurrentUserName, AppShared.SecretKey);
                            string strBranchPassword = AppShared.EncryptString(AppShared.CurrentUserPassword, AppShared.SecretKey);
                            string strBranchID = AppShared.EncryptString(AppShared.Branch_Code, AppShared.SecretKey);

                            strBranchCode = HttpUtility.UrlEncode(strBranchCode);
                            strBranchPassword = HttpUtility.UrlEncode(strBranchPassword);
                            strBranchID = HttpUtility.UrlEncode(strBranchID);

                            // The URL is the same Arrval.aspx address with the same "1,16, "
                            // prefix as the reports 4 to 8 path.
                            strNewRouteURL = "http://" +  @AppShared.DomainName + "/Arrval.aspx?PN=" + "1,16, " + ReportCriteria;
                            Process myURL = new Process();
                            myURL.StartInfo.UseShellExecute = true;
                            myURL.StartInfo.FileName = strNewRouteURL;
                            myURL.Start();
                        }
                        catch (Exception ex)
                        {
                            AppShared.SetErrorLog("Retrive Values & No value Retrived from Deacryption: " + ex.ToString());
                        }
                        // Pending UI messages are processed after the browser launch, while the
                        // handler is still running.
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error On Open Arragement Report In Gujrait: / " + ex.ToString());
            }
        }

        #endregion

    }
}
