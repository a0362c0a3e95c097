using System;
using System.Management;
using System.Net;

namespace TelsaRio
{
    /// <summary>
    /// Members of AppShared that the login and message windows call and that no file held.
    /// </summary>
    public static partial class AppShared
    {
        /// <summary>File in the program folder that keeps the remembered login.</summary>
        public static string FNAME = "ITSLogin.txt";
        /// <summary>Login type recorded in the login history for this program.</summary>
        public static int Machine_ID = 1;
        /// <summary>User groups that log in through the admin login as well.</summary>
        public static string UserSalesGroup = "SALES";
        public static string PrepaidSalesGroup = "PREPAID SALES";
        public static string BranchAdminGroup = "BRANCH ADMIN";
        /// <summary>Button layout of the message window (ITSMessage), and its offsets.</summary>
        public static string ControlPic = "";
        public static int MoveMessageToLeft = 0;
        public static int ScreenLocationWidth = 0;
        public static string DefaultDateFormat = "dd-MM-yyyy";

        /// <summary>Hidden number by key: not available, reads as zero.</summary>
        public static int string_To_Int32(string paraKey)
        {
            return 0;
        }

        /// <summary>Hidden text by key: not available, reads as empty.</summary>
        public static string ITS_TabDelimitedChr(string paraKey)
        {
            return "";
        }

        /// <summary>Requests the page and gives back its text.</summary>
        public static void GetPage(string paraUrl, ref string paraHtml)
        {
            using (WebClient webClient = new WebClient())
            {
                paraHtml = webClient.DownloadString(paraUrl);
            }
        }

        /// <summary>Total memory of this PC in bytes; empty when it cannot be read.</summary>
        public static string GetRamSize()
        {
            try
            {
                foreach (ManagementObject mo in new ManagementObjectSearcher("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem").Get())
                    return Convert.ToString(mo["TotalPhysicalMemory"]);
            }
            catch (Exception Ex)
            {
                // Mono has no WMI: there the memory size is read from /proc/meminfo (in kB).
                if (System.IO.File.Exists("/proc/meminfo"))
                {
                    foreach (string line in System.IO.File.ReadAllLines("/proc/meminfo"))
                        if (line.StartsWith("MemTotal:"))
                            return (long.Parse(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)[1]) * 1024).ToString();
                }
                SetErrorLog("GetRamSize: " + Ex.Message);
            }
            return "";
        }

        /// <summary>Name of this PC and the version of its operating system.</summary>
        public static void getOSDetail(ref string paraMachineName, ref string paraOSVersion)
        {
            paraMachineName = Environment.MachineName;
            paraOSVersion = Environment.OSVersion.Version.ToString();
        }

        /// <summary>Databases the settings window knows by name (ConnectionType holds the current one).</summary>
        public enum OnDatabases { On_ITS64 = 64 }
        public enum DataSetTableName { Branch = 0, BranchUser = 1 }
        public enum DateSets { Set2Digit = 0, Set4Digit = 1 }
        public enum PrintReports { Crystal_Alternative = 0, Provision_Crytal = 1 }

        public static class AppMethodSet
        {
            public const string Pound = "#";
        }
    }
}
