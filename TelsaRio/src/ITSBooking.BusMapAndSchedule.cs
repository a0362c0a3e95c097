/*
 * Loads a bus schedule on background workers, asks a web service for bus-map data and shows a
 * remaining-seats message. bgwGetBusMap runs GetSchedule off the UI thread. Its completion handler
 * resets the map state, then starts bgwFetchBusMap, or cancels it and starts bgwRefreshSchedule,
 * and shows picBusMap only for status "C". The refresh-style handlers take a schedule table, read
 * BusMap_image_hexa from its first row, call GetBusImage, then update tooltips and, in some
 * variants, the grid. Worker and UI-thread handlers read and write the same fields (dtSchedule,
 * dtBusMap, BusMapUrl, clsCurRecord) without locking.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Xml;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using TelsaRio.DataBase;
using System.ComponentModel;
using System.Linq;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Management;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Supplies the company ID and journey date that GetBusImage receives and is passed to
        /// RunToolTipWorker; the refresh handlers overwrite its BusMapUrl on every run.
        /// </summary>
        PROP_CurBookingVars clsCurRecord = new PROP_CurBookingVars();
        bool gbErrorBlock = false;
        /// <summary>
        /// Holds the last text built by GetBusMap for the seats message box.
        /// </summary>
        string gsMessage = "";
        AppShared.TransactionType TransMode = AppShared.TransactionType.DefaultMode;
        /// <summary>
        /// Replaced with an empty table at the start of each refresh run, so a run with no map
        /// value leaves an empty table rather than the previous trip's result.
        /// </summary>
        DataTable dtBusMap = new DataTable();
        /// <summary>
        /// The latest schedule table, written by GetSchedule on worker threads and by the
        /// completion handlers on the UI thread.
        /// </summary>
        DataTable dtSchedule = new DataTable();
        /// <summary>
        /// GetBusMap reads only row 0 of this table; with no rows it shows nothing.
        /// </summary>
        DataTable dtServiceType = new DataTable();
        /// <summary>
        /// bgwGetBusMap_RunWorkerCompleted picks one of these two workers; both completions end in
        /// GetBusMap.
        /// </summary>
        BackgroundWorker bgwFetchBusMap = new BackgroundWorker();
        BackgroundWorker bgwRefreshSchedule = new BackgroundWorker();
        /// <summary>
        /// Set from the BusMap_image_hexa column of the web service reply and cleared before each
        /// new schedule load.
        /// </summary>
        string BusMapUrl = "";
        private Label lblNextRouteTime;
        private LinkLabel lbTotalSeat;
        private PictureBox picBusMap;
        /// <summary>
        /// Static, so the callback is created once and the same instance is reused by every
        /// GetBusImage call in the process.
        /// </summary>
        private static System.Net.Security.RemoteCertificateValidationCallback BypassSSL;

        /// <summary>
        /// Get-only auto-property, so it can be assigned only in a constructor; the two DoWork
        /// handlers below return early when it is true in DefaultMode.
        /// </summary>
        private bool canCalledAgain { get; }

        /// <summary>
        /// Exceptions are logged rather than rethrown, so RunWorkerCompleted still fires and
        /// GetBusMap still runs.
        /// </summary>
        private void bgwFetchBusMap_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var worker = sender as BackgroundWorker;
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }

                if (TransMode == AppShared.TransactionType.DefaultMode)
                {
                    if (canCalledAgain)
                    {
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("bgwFetchBusMap_DoWork " + ex.ToString());
            }
        }

        /// <summary>
        /// Raised on the thread that started the worker, which is why GetBusMap can touch form
        /// controls here.
        /// </summary>
        private void bgwFetchBusMap_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            GetBusMap();
        }

        /// <summary>
        /// Same checks as bgwFetchBusMap_DoWork; it is the worker started instead when
        /// bgwFetchBusMap is still busy.
        /// </summary>
        private void bgwRefreshSchedule_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var worker = sender as BackgroundWorker;
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }

                if (TransMode == AppShared.TransactionType.DefaultMode)
                {
                    if (canCalledAgain)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("bgwRefreshSchedule_DoWork " + ex.ToString());
            }
        }

        private void bgwRefreshSchedule_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            GetBusMap();
        }

        /// <summary>
        /// Expects a PROP_CurBookingVars; any other argument throws InvalidCastException, which is
        /// logged, and the method then returns the previous dtSchedule instead of an empty table.
        /// </summary>
        private DataTable GetSchedule(object objSchedule)
        {
            try
            {
                PROP_CurBookingVars schedule = (PROP_CurBookingVars)objSchedule;

                dbParameters dbpam = new dbParameters();
                dbpam.CM_CompanyID = schedule.CM_CompanyID;
                dbpam.JM_JourneyFrom = schedule.RTM_FromCityID;
                dbpam.RM_RouteID = schedule.RM_RouteID;
                dbpam.RT_RouteTimeID = schedule.RT_RouteTimeID;
                // Formatted month first, each part two digits, with a four-digit year.
                dbpam.JM_JourneyStartDate = schedule.JM_JourneyStartDate.ToString("MM/dd/yyyy");
                dbpam.PSI_IsSameDay = schedule.PSI_IsSameDay;
                dtSchedule = ITSDatabase.FetchBusSchedule(dbpam);

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BS104:GetSchedule " + ex.ToString());
            }

            return dtSchedule;
        }

        /// <summary>
        /// Returns the first table of the service's XML reply, or an empty table when the URL is
        /// empty, the reply is empty or not XML, or any call fails.
        /// </summary>
        private DataTable GetBusImage(string strUrl, int CompanyID, string TripDate)
        {
            DataTable dtResult = new DataTable();

            try
            {
                if (!string.IsNullOrEmpty(strUrl))
                {
                    // The encrypted text can hold characters that break a URL path or query, so
                    // the next step percent-encodes them.
                    string EncryptBusMapUrl = AppShared.EncryptString(strUrl, "ENCRYPTION_KEY_PLACEHOLDER");

                    // Backslash is replaced first and '%' is never replaced, so no character is
                    // encoded twice; e.g. "a/b+c=" becomes "a%2Fb%2Bc%3D".
                    EncryptBusMapUrl = EncryptBusMapUrl.Replace(@"\", "%5C")
                                                     .Replace(@"/", "%2F")
                                                     .Replace(@"+", "%2B")
                                                     .Replace(@"#", "%23")
                                                     .Replace(@"?", "%3F")
                                                     .Replace(@"=", "%3D")
                                                     .Replace(@"&", "%26");

                    // The encrypted value is appended straight after ".asmx", followed by the
                    // query; callers pass TripDate as yyyyMMdd.
                    string strParams = EncryptBusMapUrl + "?CompanyID=" + CompanyID;
                    strParams = strParams + "&TripDate=" + TripDate;
                    strParams = strParams + "&DevType=" + (AppShared.OnDatabase == AppShared.ConnectionType.Production ? "Production" : "Test");

                    string url = AppShared.DomainName_SMS + @"/WebService/WebServiceBusMap.asmx" + strParams;

                    if (BypassSSL == null)
                    {
                        BypassSSL = new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificate);
                    }
                    // ServicePointManager settings are process-wide, so this callback and the
                    // protocol below apply to every later HTTP request in the process, not only
                    // this one.
                    ServicePointManager.ServerCertificateValidationCallback = BypassSSL;

                    ServicePointManager.Expect100Continue = true;
                    // Assigns TLS 1.2 alone, replacing any other protocols enabled before.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    using (WebClient client = new WebClient())
                    {
                        client.Headers.Add("user-agent", "TelsaRioAssembly@" + AppShared.CurrentTelsaRioAssembly);
                        // Sends a GET with an empty body; the reply text is returned as one
                        // string.
                        var response = client.UploadString(url, "GET", "");

                        if (!string.IsNullOrEmpty(response))
                        {
                            // Parsing the whole reply first means ReadXml is not attempted on
                            // non-XML text; such replies are logged with the URL and an empty
                            // table is returned.
                            if (IsValidXml(response))
                            {
                                StringReader stream = new StringReader(response);
                                DataSet ds = new DataSet();
                                ds.ReadXml(stream);
                                // Only the first table is kept; Copy detaches it from the DataSet.
                                dtResult = ds.Tables.Count > 0 ? ds.Tables[0].Copy() : new DataTable();
                                if (dtResult.Rows.Count > 0 && dtResult.Columns.Contains("BusMap_image_hexa"))
                                {
                                    BusMapUrl = dtResult.Rows[0]["BusMap_image_hexa"].ToString();
                                }
                                else
                                {
                                    BusMapUrl = string.Empty;
                                }

                                // The value is prefixed with "#" before ITSGeneral.Hexa_ColorCode
                                // converts it for the link colour.
                                if (!string.IsNullOrEmpty(BusMapUrl))
                                {
                                    lbTotalSeat.LinkColor = ITSGeneral.Hexa_ColorCode("#" + BusMapUrl);
                                }
                            }
                            else
                            {
                                AppShared.SetErrorLog("GetSchedule (1) : " + url);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, encryption and XML errors all land here; dtResult keeps whatever was
                // set before the failure.
                AppShared.SetErrorLog("ITSBooking : GetSchedule (2) : cs-bookingModule-> [TripDate]" + strUrl + "Error : " + ex.ToString());
            }
            return dtResult;
        }

        /// <summary>
        /// Reads every node to the end; only XmlException is caught, so other exceptions reach the
        /// caller.
        /// </summary>
        private bool IsValidXml(string input)
        {
            try
            {
                using (StringReader stream = new StringReader(input))
                {
                    using (XmlReader reader = XmlReader.Create(stream))
                    {
                        while (reader.Read()) { }
                    }
                }
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        private void bgwGetBusMap_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var worker = sender as BackgroundWorker;
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
            catch
            {
            }
            // GetSchedule catches its own exceptions, so this line returns a table for the
            // completion handler even when the query fails.
            e.Result = GetSchedule(e.Argument);
        }

        private void bgwGetBusMap_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                dtSchedule = (DataTable)e.Result;
                // Cleared before the next fetch so the previous trip's map value and link colour
                // do not linger.
                BusMapUrl = "";
                lbTotalSeat.LinkColor = Color.White;
                // A BackgroundWorker throws InvalidOperationException if RunWorkerAsync is called
                // while busy, so a running fetch is cancelled and the refresh worker is used
                // instead, only when it is idle.
                if (bgwFetchBusMap.IsBusy)
                {
                    bgwFetchBusMap.CancelAsync();
                    if (!bgwRefreshSchedule.IsBusy)
                    {
                        bgwRefreshSchedule.RunWorkerAsync(dtSchedule);
                    }
                }
                else
                {
                    bgwFetchBusMap.RunWorkerAsync(dtSchedule);
                }

                // The picture is shown only when row 0's SBStatus is "C"; an empty table or any
                // other status falls through and hides it.
                if (dtSchedule.Rows.Count > 0)
                {
                    if (AppShared.SafeString(dtSchedule.Rows[0]["SBStatus"].ToString()) == "C")
                    {
                        picBusMap.Visible = true;
                        return;
                    }
                }

                picBusMap.Visible = false;
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSBooking: bgwGetBusMap_RunWorkerCompleted" + ex.ToString());
            }
        }

        /// <summary>
        /// Takes the schedule DataTable as its argument, not a PROP_CurBookingVars, and fetches
        /// bus-map data for the trip named in row 0.
        /// </summary>
        private void bgwGetBusMapRefreshSchedule_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var worker = sender as BackgroundWorker;
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }

                dtBusMap = new DataTable();
                clsCurRecord.BusMapUrl = "";
                DataTable tempDT = (DataTable)e.Argument;
                if (tempDT.Rows.Count > 0)
                {
                    clsCurRecord.BusMapUrl = AppShared.SafeString(tempDT.Rows[0]["BusMap_image_hexa"]);

                    if (clsCurRecord.BusMapUrl != "")
                    {
                        dtBusMap = GetBusImage(clsCurRecord.BusMapUrl, clsCurRecord.CM_CompanyID, clsCurRecord.JM_JourneyStartDate.ToString("yyyyMMdd"));
                    }
                }
                // Copy keeps dtSchedule from sharing rows with the argument table.
                dtSchedule = tempDT.Copy();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("bgwRefreshSchedule_DoWork " + ex.ToString());
                // On an exception the lookup is run once more if a map value was read; the copy
                // above may have been skipped, so the previous dtSchedule is returned.
                if (clsCurRecord.BusMapUrl != "")
                {
                    dtBusMap = GetBusImage(clsCurRecord.BusMapUrl, clsCurRecord.CM_CompanyID, clsCurRecord.JM_JourneyStartDate.ToString("yyyyMMdd"));
                }
            }

            e.Result = dtSchedule;
        }

        /// <summary>
        /// Refreshes tooltips, starts the tooltip worker and passes the grid a copy, so later edits
        /// to dtSchedule do not reach it.
        /// </summary>
        private void bgwGetBusMapRefreshSchedule_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                dtSchedule = (DataTable)e.Result;
                showTooltip(dtSchedule);

                RunToolTipWorker(clsCurRecord);
                updateGridSchedule(dtSchedule.Copy());
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("bgwRefreshSchedule_RunWorkerCompleted " + ex.ToString());
            }
        }

        /// <summary>
        /// Loads the schedule like bgwGetBusMap_DoWork, but its completion updates tooltips only,
        /// not the grid or the bus map.
        /// </summary>
        private void bgwRefreshScheduleOnly_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var worker = sender as BackgroundWorker;
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
            catch
            {
            }
            e.Result = GetSchedule(e.Argument);
        }

        private void bgwRefreshScheduleOnly_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                dtSchedule = (DataTable)e.Result;
                showTooltip(dtSchedule);
                RunToolTipWorker(clsCurRecord);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("bgwRefreshSchedule_RunWorkerCompleted " + ex.ToString());
            }
        }

        /// <summary>
        /// Same steps as bgwGetBusMapRefreshSchedule_DoWork, except exceptions are swallowed
        /// without logging or a second lookup.
        /// </summary>
        private void bgwRefreshScheduleOnlyDummy_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var worker = sender as BackgroundWorker;
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }
                dtBusMap = new DataTable();
                DataTable tempDT = (DataTable)e.Argument;
                clsCurRecord.BusMapUrl = "";
                if (tempDT.Rows.Count > 0)
                {
                    clsCurRecord.BusMapUrl = AppShared.SafeString(tempDT.Rows[0]["BusMap_image_hexa"]);

                    if (clsCurRecord.BusMapUrl != "")
                    {
                        dtBusMap = GetBusImage(clsCurRecord.BusMapUrl, clsCurRecord.CM_CompanyID, clsCurRecord.JM_JourneyStartDate.ToString("yyyyMMdd"));
                    }
                }
                dtSchedule = tempDT.Copy();
            }
            catch
            {
            }
            e.Result = dtSchedule;
        }

        /// <summary>
        /// Same steps as bgwGetBusMapRefreshSchedule_RunWorkerCompleted.
        /// </summary>
        private void bgwRefreshScheduleOnlyDummy_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                dtSchedule = (DataTable)e.Result;
                showTooltip(dtSchedule);
                RunToolTipWorker(clsCurRecord);
                updateGridSchedule(dtSchedule.Copy());
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("bgwRefreshSchedule_RunWorkerCompleted " + ex.ToString());
            }
        }

        /// <summary>
        /// Builds and shows the remaining-seats message from row 0 of dtServiceType and
        /// lblNextRouteTime; the trip-code and vehicle lines are added only when their values are
        /// non-empty.
        /// </summary>
        private void GetBusMap()
        {
            try
            {
                if (dtServiceType.Rows.Count > 0)
                {
                    string setTripId = AppShared.SafeString(dtServiceType.Rows[0]["SB_SetTripID"]);
                    string busVId = "";
                    if (AppShared.SafeString(dtServiceType.Rows[0]["BV_BusVanID"]) != "")
                    {
                        busVId = AppShared.SafeString(dtServiceType.Rows[0]["BV_BusVanID"]);
                    }

                    if (AppShared.SafeString(dtServiceType.Rows[0]["BV_RegistertedNo"]) != "")
                    {
                        // ID and registration are joined with ", "; e.g. "ab12" and "x-9" give
                        // "AB12, X-9" after upper-casing, and an empty ID leaves a leading ", ".
                        busVId = string.Concat(busVId, ", " + AppShared.SafeString(dtServiceType.Rows[0]["BV_RegistertedNo"]));
                    }


                    busVId = busVId.ToUpper();
                    gsMessage = string.Concat("\r\nที่นั่งเหลือขาย ", lblNextRouteTime.Text, " น.", (setTripId != "" ? "\r\nรหัสเที่ยว " + setTripId : ""), (busVId != "" ? "\r\nรถ " + busVId.ToUpper() : ""));
                    ZalviRen.Show(gsMessage, "ที่นั่งเหลือขาย", ZalviRen.MessageIcon.Information);

                    gbErrorBlock = true;
                    gbErrorBlock = false;
                }
            }
            catch (Exception ex)
            {
                // Missing columns or other errors are logged and no message is shown.
                AppShared.SetErrorLog("ITSBooking: GetBusMap" + ex.ToString());
            }
        }
    }
}
