/*
 * Acts as a BackgroundWorker DoWork handler that, when the user's SiteAccess right is zero,
 * enables TLS 1.0 to 1.2 and downloads four support files into the application's base directory,
 * skipping any file already there. It then passes the xulrunner file and the base directory to
 * ITSGeneral.ExpandFolder. Each remote address is the download URL joined directly to the file
 * name, and each local path is the base directory joined to the same name.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using TelsaRio.DataBase;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        protected void bg_ITSBrowser_DoEvent(object sender, DoWorkEventArgs e)
        {
            // One try covers every step, so a failed download also skips every later download and
            // the ExpandFolder call.
            try
            {
                // The setup runs only when SiteAccess is exactly zero; any other value leaves the
                // handler with nothing done.
                if ((int)AppShared.UserRightsGA.SiteAccess == 0x0)
                {
                    // These ServicePointManager settings are process-wide, so later web requests
                    // in the app also use them; they are set before the first download so TLS 1.2
                    // servers can be reached.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 |
                                                           SecurityProtocolType.Tls11 |
                                                           SecurityProtocolType.Tls;

                    var webClient = new WebClient();
                    // The user-agent is " 2.8.0" followed directly by the assembly value, with no
                    // separator between them.
                    webClient.Headers.Add("user-agent", " 2.8.0" + AppShared.CurrentTelsaRioAssembly);

                    var webClient1 = new WebClient();
                    webClient1.Headers.Add("user-agent", " 2.8.0" + AppShared.CurrentTelsaRioAssembly);

                    // A file left from an earlier run is reused as it is and is never refreshed.
                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory +
                                     AppShared.ITSBrowserFileName))
                    {
                        webClient1.DownloadFile(AppShared.ITSBrowserdownloadUrl + AppShared.ITSBrowserFileName,
                                               AppDomain.CurrentDomain.BaseDirectory + AppShared.ITSBrowserFileName);
                    }



                    var webClient2 = new WebClient();
                    webClient2.Headers.Add("user-agent", " 2.8.0" + AppShared.CurrentTelsaRioAssembly);

                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory +
                                     AppShared.SkyboundFileName))
                    {
                        webClient2.DownloadFile(AppShared.SkybounddownloadUrl + AppShared.SkyboundFileName,
                                               AppDomain.CurrentDomain.BaseDirectory + AppShared.SkyboundFileName);
                    }

                    var webClient3 = new WebClient();
                    webClient3.Headers.Add("user-agent", " 2.8.0" + AppShared.CurrentTelsaRioAssembly);

                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory +
                                     AppShared.ICSharpCodedownloadFileName))
                    {
                        webClient3.DownloadFile(
                            AppShared.ICSharpCodedownloadUrl + AppShared.ICSharpCodedownloadFileName,
                            AppDomain.CurrentDomain.BaseDirectory +
                            AppShared.ICSharpCodedownloadFileName);
                    }

                    var webClient4 = new WebClient();
                    webClient4.Headers.Add("user-agent", " 2.8.0" + AppShared.CurrentTelsaRioAssembly);

                    if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory +
                                     AppShared.xulrunnerFileName))
                    {
                        webClient4.DownloadFile(AppShared.xulrunnerdownloadUrl + AppShared.xulrunnerFileName,
                                               AppDomain.CurrentDomain.BaseDirectory +
                                               AppShared.xulrunnerFileName);
                    }

                    // This call runs even when xulrunner already existed and nothing was
                    // downloaded.
                    ITSGeneral.ExpandFolder((AppDomain.CurrentDomain.BaseDirectory + AppShared.xulrunnerFileName),
                                           AppDomain.CurrentDomain.BaseDirectory);

                    webClient4.Dispose();
                    webClient4 = null;


                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                // The log entry holds the full exception text, including the stack trace, after a
                // tag that names this method.
                AppShared.SetErrorLog("ITSBooking.txt - bg_ITSBrowser_DoEvent() -- " + ex);
            }
        }
    }
}
