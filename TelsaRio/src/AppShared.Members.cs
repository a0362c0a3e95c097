using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;

namespace TelsaRio
{
    /// <summary>
    /// Members of AppShared that its other files call and that no file held.
    /// </summary>
    public static partial class AppShared
    {
        /// <summary>Title of the report runtime download window.</summary>
        public const string FileDownloader = "Crystal Report Runtime Download";
        /// <summary>Folder under the program folder that the report runtimes are downloaded to.</summary>
        public const string PREVIEWS = "PREVIEWS";
        /// <summary>Addresses of the 64-bit and 32-bit report runtime installers.</summary>
        public static string CR64 = AppSettings.RemoteUrlAssets + "ITSCrystalReports64_6.msi";
        public static string CR32 = AppSettings.RemoteUrlAssets + "ITSCrystalReports6.msi";
        /// <summary>Installer arguments of the downloaded report runtime.</summary>
        public const string DownloadCR_64_InstallParms = "/quiet /norestart";

        /// <summary>Printer chosen for the company's reports; empty for the default printer.</summary>
        public static string CurDrpPrinterName = "";

        private static RemoteCertificateValidationCallback certValidationCallback;

        private static bool OnValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>True when the server answers the address with a success status.</summary>
        public static bool FileExistsOnServer(string paraUrl)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(paraUrl);
                request.Method = "HEAD";
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception Ex)
            {
                SetErrorLog("FileExistsOnServer " + paraUrl + ": " + Ex.Message);
                return false;
            }
        }

        /// <summary>Writes the tables of the data set with their schema and no rows.</summary>
        public static void CreateBlankTableXML(DataSet paraDsXmls, string paraXmlPath)
        {
            paraDsXmls.WriteXml(paraXmlPath, XmlWriteMode.WriteSchema);
        }

        /// <summary>True when the current user is allowed the given rights on the file.</summary>
        public static bool CheckFilePermissions(string filePath, FileSystemRights permissions)
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            var sids = new[] { identity.User }.Concat(identity.Groups.Cast<IdentityReference>()).ToList();
            FileSystemRights allowed = 0;
            foreach (FileSystemAccessRule rule in File.GetAccessControl(filePath).GetAccessRules(true, true, typeof(SecurityIdentifier)))
            {
                if (sids.Contains(rule.IdentityReference) && rule.AccessControlType == AccessControlType.Allow)
                    allowed |= rule.FileSystemRights;
            }
            return (allowed & permissions) == permissions;
        }
    }

    public static partial class AppShared
    {
        public static partial class UserRightsGA
        {
            public static int GA_AllowViewReports;
            public static int AllowPrint;
            public static int AllowSMS;
            public static int AllowEmail;
            public static bool GA_IBR_Allow_SoftBooking_Exe;
            public static bool GA_AllowToPrintBookingReport;
            public static bool GA_DisplayReports;
        }
    }

    /// <summary>
    /// Program-wide settings that AppShared and the booking window read.
    /// </summary>
    public static class AppSettings
    {
        /// <summary>Address the installers and other assets are downloaded from (RemoteUrlAssets).</summary>
        public static string RemoteUrlAssets = AppConfig.GetStringConfigKeyValue("RemoteUrlAssets");

        public enum EnumGlobalSettings { Omit = 0, CommonUpdateCharge = 1, TypeDisable = 2, Common2ClearSeat = 3, TypeAllButStation = 4, TypeSelectFromStatus = 5, TypeStationOnly = 6, TypeMasterRouteNo = 7 }
    }

    /// <summary>
    /// Page setup for the report printer: AppShared sets an A4 page with its margins on it.
    /// </summary>
    public static class ITSPrinter
    {
        public static System.Drawing.Printing.PageSettings PageSettings;

        public static void SetDefaultPrinter(string paraPrinterName, string paraPaperName, float paraBottomMargin, float paraLeftMargin)
        {
            var settings = new System.Drawing.Printing.PrinterSettings();
            if (!string.IsNullOrEmpty(paraPrinterName))
                settings.PrinterName = paraPrinterName;
            var page = new System.Drawing.Printing.PageSettings(settings);
            foreach (System.Drawing.Printing.PaperSize size in settings.PaperSizes)
            {
                if (size.PaperName == paraPaperName)
                    page.PaperSize = size;
            }
            // margins are given in centimetres; PageSettings counts hundredths of an inch
            page.Margins.Bottom = (int)(paraBottomMargin / 2.54F * 100);
            page.Margins.Left = (int)(paraLeftMargin / 2.54F * 100);
            PageSettings = page;
        }
    }
}
