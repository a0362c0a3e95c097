/*
 * Static helpers for setup and ticket output. They grant and check NTFS rights for the current
 * Windows user on files and folders, mask phone numbers, find and launch the .NET Framework and
 * Crystal Reports installers using registry data, and download, print, save and validate ticket
 * HTML. Each permission setter adds an Allow rule for the current user, then reports the result of
 * the matching check rather than of the write. The installers block until the launched process
 * exits, and some launch failures end the whole program.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TelsaRio
{
    public static partial class AppShared
    {
        //Manage admin stuff
        public static bool SetFilePermissions(string filePath, FileSystemRights permissions)
        {
            bool result = false;
            try
            {
                // When the file is absent no rule is added, but the check below still runs and
                // decides the result.
                if (File.Exists(filePath))
                {

                    // The rule names the account of the process's current Windows identity, so
                    // only whoever runs the program gains the rights.
                    string userName = WindowsIdentity.GetCurrent().Name;
                    var fileSecurity = File.GetAccessControl(filePath);
                    var accessRule = new FileSystemAccessRule(userName, permissions, AccessControlType.Allow);
                    // AddAccessRule only changes the in-memory copy of the ACL read above;
                    // SetAccessControl must follow to write it back to the file.
                    fileSecurity.AddAccessRule(accessRule);
                    File.SetAccessControl(filePath, fileSecurity);
                }

                // Return the result of file permission check
                return CheckFilePermissions(filePath, permissions);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Denied access is shown to the user instead of logged, and the method returns
                // false.
                ZalviRen.Show("Access to the file is denied: " + filePath, "Access denied", ZalviRen.MessageIcon.Information);
                return false;
            }
            catch (Exception ex)
            {
                // Any other failure is logged with the path and requested rights; the caller only
                // sees false.
                SetErrorLog("SetFilePermissions filePath: " + filePath + " Permissions: " + permissions + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Reads the file and echoes it to the console, appends a marker line, rereads it, and
        /// rewrites it with every "New content " replaced by "Modified content ". Earlier text
        /// containing that phrase changes too. Example: content "a" ends as "a\nModified content
        /// -\n".
        /// </summary>
        public static void ReadWriteModifyFile(string filePath)
        {
            try
            {
                // Read the contents of the file
                string content = File.ReadAllText(filePath);
                Console.WriteLine("File content read:");
                Console.WriteLine(content);

                // Append new content to the file
                string newContent = "\nNew content -\n";
                File.AppendAllText(filePath, newContent);
                Console.WriteLine("Content appended to the file.");

                // Read the file again to verify content was appended
                content = File.ReadAllText(filePath);

                // Modify the content by replacing a string
                string modifiedContent = content.Replace("New content ", "Modified content ");
                File.WriteAllText(filePath, modifiedContent);
                Console.WriteLine("File content modified.");
            }
            catch (Exception ex)
            {
                // Failures in any step are logged, and steps already done stay done, so the
                // appended line can remain unreplaced.
                SetErrorLog("Error reading or Writing file: " + filePath + ex.Message);
            }
        }

        /// <summary>
        /// Returns true when some Allow rule on the folder holds every requested right and names an
        /// account for which WindowsPrincipal.IsInRole is true for the current user. A Deny rule
        /// does not change the result, and any error gives false.
        /// </summary>
        public static bool CheckDirectoryPermissions(string directoryPath, FileSystemRights permissions)
        {
            try
            {
                var directorySecurity = Directory.GetAccessControl(directoryPath);
                // Both explicit and inherited rules are read, with identities translated to
                // NTAccount names so they can be passed to IsInRole.
                var accessRules = directorySecurity.GetAccessRules(true, true, typeof(NTAccount));
                var identity = WindowsIdentity.GetCurrent();
                var principal = new WindowsPrincipal(identity);

                foreach (FileSystemAccessRule rule in accessRules)
                {
                    // All requested bits must be in one rule: asking Read|Write against a rule
                    // with only Read skips that rule, even if another rule grants Write.
                    if ((rule.FileSystemRights & permissions) == permissions)
                    {
                        switch (rule.AccessControlType)
                        {
                            case AccessControlType.Allow:
                                var ntAccount = rule.IdentityReference as NTAccount;
                                if (ntAccount != null && principal.IsInRole(ntAccount.Value))
                                {
                                    return true;
                                }
                                break;
                        }
                    }
                }
                return false;
            }
            catch (UnauthorizedAccessException) { return false; }
            catch (Exception ex) { SetErrorLog("CheckPermissions with path: " + directoryPath + ex.Message); }
            return false;
        }
        public static bool SetDirectoryPermissions(string directoryPath, FileSystemRights permissions)
        {
            try
            {
                string userName = WindowsIdentity.GetCurrent().Name;
                var directorySecurity = Directory.GetAccessControl(directoryPath);

                // ContainerInherit|ObjectInherit applies the rule to subfolders and files;
                // NoPropagateInherit limits that to direct children, so deeper levels do not
                // inherit it.
                var accessRule = new FileSystemAccessRule(userName, permissions, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow);

                directorySecurity.AddAccessRule(accessRule);
                Directory.SetAccessControl(directoryPath, directorySecurity);

                // The result comes from CheckDirectoryPermissions rereading the ACL, not from
                // whether the write succeeded.
                return CheckDirectoryPermissions(directoryPath, permissions);
            }
            catch (UnauthorizedAccessException) { return false; }
            catch (Exception ex)
            {
                SetErrorLog("SetDirectoryPermissions with path: " + directoryPath + ex.Message);
                return false;
            }
        }
        //mobile shared functions
        public static string FormatMobileNumber(string mobileNumber)
        {
            // Keeps the last four characters and stars the rest: "12345678" becomes "****5678".
            // Null input throws.
            if (mobileNumber.Length >= 4)
            {
                string asterisks = new string('*', mobileNumber.Length - 4);
                string lastFourDigits = mobileNumber.Substring(mobileNumber.Length - 4);
                return asterisks + lastFourDigits;
            }
            else
            {
                // Shorter input is starred and then appended whole, so "123" gives "***123" and
                // the characters stay visible.
                return new string('*', mobileNumber.Length) + mobileNumber;
            }
        }
        //Framework and crystal reports
        public static bool IsFrameworkInstalled(int major, int minor, int patch)
        {
            string ver = string.Format("{0}.{1}.{2}", major, minor, patch);
            //Set registry path
            string registryPath = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";
            // Registry key of the .NET Framework 4.x full install. A missing key, a missing
            // Version value or an unparsable one all give false.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryPath))
            {
                if (key != null)
                {
                    //Get .net version info
                    object NETVersion = key.GetValue("Version");
                    if (NETVersion != null)
                    {
                        string version = NETVersion.ToString();
                        System.Version installedVersion;
                        // A value such as "4.8.04084" parses as 4.8.4084, and the >= comparison
                        // goes part by part, so it satisfies a request for 4.7.2.
                        if (System.Version.TryParse(version, out installedVersion))
                        {
                            // Check if installed version is equal or higher than the specified version
                            if (installedVersion >= new System.Version(major, minor, patch))
                            {
                                return true;
                            }

                        }
                    }
                }
            }
            return false;
        }
        public static void InstallFramework(string installerPath)
        {
            try
            {
                // Process.Start runs the installer by its path, and WaitForExit blocks the caller
                // until the installer closes.
                Process process = Process.Start(installerPath);
                if (process != null)
                {
                    //bundle will open UI to install
                    process.WaitForExit();
                }
                else
                {
                    // A null process here, or any exception below, shows a message and then ends
                    // the program with exit code 0.
                    ZalviRen.Show(".NET framework installation failed too.", "Error", ZalviRen.MessageIcon.Information);
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                ZalviRen.Show(".NET framework installation failed too." + ex.Message, "Error", ZalviRen.MessageIcon.Information);
                Environment.Exit(0);
            }
        }
        /// <summary>
        /// Starts a second copy of this executable before asking the current one to close, so both
        /// run briefly. Application.Exit closes forms through their message loops rather than at
        /// once.
        /// </summary>
        public static void RestartApplication()
        {
            // Get the path to the executable file of the current application
            string executablePath = Application.ExecutablePath;

            // Start a new instance of the application
            Process.Start(executablePath);

            // Exit the current instance of the application
            Application.Exit();
        }

        /// <summary>
        /// Scans the uninstall entries in the 32-bit (Wow6432Node) view when is64Bit is false, or
        /// in the native view otherwise, for a DisplayName containing "SAP Crystal Reports". Only
        /// the exact version "26" is returned. Other versions keep the scan going, and the method
        /// gives null when nothing matches.
        /// </summary>
        public static string GetInstalledCrystalReportVersion(bool is64Bit)
        {
            try
            {
                string registryKeyPath;
                if (!is64Bit)
                {
                    registryKeyPath = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
                }
                else
                {
                    registryKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                }
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKeyPath))
                {
                    if (key != null)
                    {
                        // Iterate through the subkeys to find installed software
                        foreach (string subKeyName in key.GetSubKeyNames())
                        {
                            using (RegistryKey subKey = key.OpenSubKey(subKeyName))
                            {
                                if (subKey != null)
                                {
                                    string displayName = subKey.GetValue("DisplayName") as string;
                                    if (displayName != null && displayName.Contains("SAP Crystal Reports"))
                                    {
                                        string displayVersion = subKey.GetValue("DisplayVersion") as string;
                                        if (string.IsNullOrEmpty(displayVersion))
                                        {
                                            // MajorVersion is tried only when DisplayVersion is
                                            // empty; a non-string value casts to null and the
                                            // entry is skipped.
                                            displayVersion = subKey.GetValue("MajorVersion") as string;
                                        }
                                        if (displayVersion != null)
                                        {
                                            if (displayVersion == "26")
                                            {
                                                return displayVersion;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Registry errors are logged and the method returns null, the same as not found.
                SetErrorLog("Error retrieving SAP dll: " + ex.Message);
            }
            return null;
        }
        public static void InstallCrystalReports(bool is64Bit)
        {
            // Installers are kept in an assets folder under the program's base directory, which is
            // created on first use.
            string assetsFolder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "assets");

            // Check if the assets folder exists, create it if not
            if (!Directory.Exists(assetsFolder))
            {
                Directory.CreateDirectory(assetsFolder);
            }

            // Define path of the installer
            string crystalReports64Path = is64Bit ? System.IO.Path.Combine(assetsFolder, DownloadCR64) : System.IO.Path.Combine(assetsFolder, DownloadCR32);

            // Download both installers if the installer doesn't already exist
            if (!File.Exists(crystalReports64Path))
            {
                // When the chosen installer is missing, both the 64-bit and the 32-bit installers
                // are downloaded from AppSettings.RemoteUrlAssets. The File.Exists test below
                // decides whether installation goes ahead.
                DownloadFile(AppSettings.RemoteUrlAssets + DownloadCR64, System.IO.Path.Combine(assetsFolder,DownloadCR64));
                bool DownloadCR32Succ = DownloadFile(AppSettings.RemoteUrlAssets + DownloadCR32, System.IO.Path.Combine(assetsFolder,DownloadCR32));
            }


            // Check if the installer file exists
            if (File.Exists(crystalReports64Path))
            {
                try
                {
                    // Start the installation process
                    Process process = Process.Start(crystalReports64Path);
                    // Unlike InstallFramework, an exception here only warns and returns, while a
                    // null process ends the program.
                    if (process != null)
                    {
                        // Wait for the process to exit
                        process.WaitForExit();
                    }
                    else
                    {
                        ZalviRen.Show("Failed to start the SAP Crystal Report installation process.", "Error", ZalviRen.MessageIcon.Information);
                        Environment.Exit(0);
                    }
                }
                catch (Exception ex)
                {
                    ZalviRen.Show("An error occurred while trying to install the SAP Crystal Report: " + ex.Message, "Error", ZalviRen.MessageIcon.Warning);
                }
            }
            else
            {
                // Reached when no installer file exists after the download attempt; the method
                // returns without installing.
                ZalviRen.Show("The file: " + crystalReports64Path + " SAP Crystal Report installer is not exist in the specified path. File downloading failed. You can also download from site: https://downloads.example/crystal-reports", "Required", ZalviRen.MessageIcon.Information);
            }
        }
        //ticket 
        public static string GetTicketHtml(string url)
        {
            // Downloads the page as UTF-8 text. Network and HTTP errors propagate to the caller.
            using (WebClient webClient = new WebClient())
            {
                webClient.Encoding = System.Text.Encoding.UTF8;
                return webClient.DownloadString(url);
            }
        }

        /// <summary>
        /// True as soon as any installed printer name gives valid PrinterSettings; with no printers
        /// installed it is false.
        /// </summary>
        public static bool IsPrinterAvailable()
        {
            foreach (string printerName in PrinterSettings.InstalledPrinters)
            {
                PrinterSettings settings = new PrinterSettings();
                settings.PrinterName = printerName;
                if (settings.IsValid)
                {
                    return true;
                }
            }
            return false;
        }

        public static void PrintTickeToPrinter(string ticketContent)
        {
            // Ticket content is HTML: a browser control lays it out and prints it, page by page,
            // once it is loaded.
            WebBrowser webBrowser = new WebBrowser();
            // The handler is attached before DocumentText is set so the completed load is not
            // missed. Print sends the page to the default printer without a dialog.
            webBrowser.DocumentCompleted += (sender, e) =>
            {
                try
                {
                    webBrowser.Print();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Print failed: " + ex.Message);
                }
                // The control is disposed after printing or a failure, so each call uses its own
                // fresh control.
                webBrowser.Dispose();
            };
            // Setting DocumentText starts an asynchronous load, so this method returns before
            // printing happens.
            webBrowser.DocumentText = ticketContent;
        }
        /// <summary>
        /// Writes the ticket HTML as it is to Ticket_&lt;PNRNO&gt;.html on the desktop (for example
        /// Ticket_1024.html), replacing any file of that name, then shows a confirmation message.
        /// </summary>
        public static void SaveTicketAsPDF(string ticketContent, int PNRNO)
        {
            // Ticket content is HTML
            var fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Ticket_" + PNRNO + ".html");
            using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                writer.Write(ticketContent);
            }
            DialogResult result = MessageBox.Show("سند به فرمت html در مسیر سطح دسکتاپ ذخیره شد.");

        }

        /// <summary>
        /// Input holds one entry per seat, separated by '|', with fields inside each entry
        /// separated by ';'. The entry count must equal totalSeatCount. Each entry needs 5 fields
        /// when multiBook is 0, or 20 when it is 1 or 2. Seat is field 0 and the terminal number is
        /// field 3 or 15, and both must be non-empty. The first failure sets errorMessage and
        /// returns false. Example: multiBook 0 and totalSeatCount 2 accept
        /// "A1;x;y;T5;P|A2;x;y;T6;P".
        /// </summary>
        public static bool ValidateTicketInput(string input, int multiBook, int totalSeatCount, out string errorMessage)
        {
            errorMessage = string.Empty;

            if (string.IsNullOrEmpty(input))
            {
                errorMessage = "رشته ورودی نمی تواند خالی باشد.";
                return false;
            }

            // A trailing '|' adds an empty entry, which counts toward totalSeatCount and then
            // fails the field count.
            var entries = input.Split('|');

            if (entries.Length != totalSeatCount)
            {
                errorMessage = "رشته ورودی باید شامل 19 ستون باشد.";
                return false;
            }

            int expectedColumns;
            if (multiBook == 0)
            {
                expectedColumns = 5;
            }
            else if (multiBook == 2 || multiBook == 1)
            {
                expectedColumns = 20;
            }
            else
            {
                errorMessage = "مقدار مولتی بوک نامعتبر است";
                return false;
            }

            // Row numbers in the messages are 1-based, i + 1.
            for (int i = 0; i < entries.Length; i++)
            {
                var fields = entries[i].Split(';');

                if (fields.Length != expectedColumns)
                {
                    errorMessage = $"عدم هماهنگی تعداد سطر در {i + 1} میباشد {fields.Length} از {expectedColumns}.";
                    return false;
                }

                var seat = fields[0];
                var terminalNo = "";
                if (multiBook == 0)
                {
                    terminalNo = fields[3];
                    var permitNo = fields[4];
                }
                else if (multiBook == 2 || multiBook == 1)
                {
                    terminalNo = fields[15];
                    var permitNo = fields[18];
                }

                if (string.IsNullOrEmpty(seat))
                {
                    errorMessage = $"مقدار قسمت شماره صندلی که در رشته اطلاعاتی با جداکنندهی علامت تجمع (|) داده می شود نادرست میباشد {i + 1}.";
                    return false;
                }

                if (string.IsNullOrEmpty(terminalNo))
                {
                    errorMessage = $"خالی بودن شماره درپا در سطر شماره {i + 1}.";
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// Strips leading ASCII letters and then surrounding whitespace: "AB12 " gives "12", and
        /// null or empty gives empty. Because trimming comes last, letters after a leading space
        /// stay, so " A12" gives "A12".
        /// </summary>
        public static string CleanSeat(string raw)
        {
            if (string.IsNullOrEmpty(raw))
            {
                return string.Empty;
            }
            return System.Text.RegularExpressions.Regex.Replace(raw, @"^[a-zA-Z]+", "").Trim();
        }
    }
}
