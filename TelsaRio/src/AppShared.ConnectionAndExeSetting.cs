/*
 * Shared static helpers for a Windows Forms client: probing which service host answers, keystroke
 * handlers for text boxes, copying one settings row from the database into SyteVel, a distinct-row
 * helper for tables, and encrypted file storage under ITSXmlFilePath. The reachability checks
 * write their result into the shared static fields dbParameterURL, serviceLoadingSource,
 * HasInternet and LiveIP, which other code reads later. The encrypted readers use
 * AppShared.SecretKey, so it must be set before they are called. They also rebuild
 * TempDirectoryPath before reading and remove it afterwards, so anything else kept in that folder
 * is lost on every read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Web;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using System.Management;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace TelsaRio
{
    public static partial class AppShared
    {

        #region Common Functions

        /// <summary>
        /// Sets each installed printer name on one PrinterSettings object in turn and asks whether
        /// it is the default; returns an empty string when none is.
        /// </summary>
        private static string GetDefaultPrinter()
        {
            System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
            // PrinterName is changed inside the loop so that IsDefaultPrinter is evaluated for the
            // printer being visited.
            foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                settings.PrinterName = printer;
                if (settings.IsDefaultPrinter)
                return printer;
            }
            return string.Empty;
        }

        /// <summary>
        /// Probes up to four hosts in a fixed order and stops at the first one that returns a
        /// response for KeyFileLocation. The winner's URL goes into dbParameterURL and its
        /// position, 0 to 3, into serviceLoadingSource. The result is true if any probe succeeded;
        /// LiveIP is refreshed whatever the result.
        /// </summary>
        public static bool IsIConnectionAvail()
        {
            bool IsIConnectionAvailable = false;
            String ServerName = "";
            // Both branches build the same address, DomainName followed by KeyFileLocation, so the
            // first probe always targets the configured domain.
            if(DomainName.Contains("203.0.113.10/app_pre-live") || DomainName.Contains("portal-a.example")
            || DomainName.Contains("portal-b.example/branch-live") || DomainName.Contains("portal-b.example/branch-updated")
            || DomainName.Contains("portal-b.example/app-pl")){
                ServerName = DomainName + KeyFileLocation;
            }else{
                ServerName = DomainName + KeyFileLocation;
            }
        
            try
            {
                if(ServerName == "http://portal.example" + KeyFileLocation || ServerName == "http://203.0.113.10/app_pre-live" + KeyFileLocation ||  ServerName == DomainName + KeyFileLocation)
                {
                    // GetResponse throws when the server cannot be reached or answers with an
                    // error status. The catch then leaves IsIConnectionAvailable false, which lets
                    // the next fallback run. Each answer is closed (left open, it holds one of the
                    // two connections a host is allowed, and later calls to that host wait).
                    Uri myUri = new Uri(ServerName);
                    WebRequest wr = null;
                    wr = WebRequest.Create(myUri);
                    WebResponse ws = wr.GetResponse(); ws.Close();
                    dbParameterURL   = ServerName;
                    // serviceLoadingSource records which host won: 0 is the primary, and 1, 2 and
                    // 3 are the fallbacks tried below.
                    serviceLoadingSource = 0;
                    IsIConnectionAvailable = true;
                }
            }
            catch
            {
                IsIConnectionAvailable = false;
            }

            try {
                // Each fallback runs only while no earlier probe has succeeded. A failure inside
                // the try resets the flag to false, so the next fallback still runs.
                if (IsIConnectionAvailable == false) {
                        ServerName = "http://www.mirror-one.example" + KeyFileLocation;
                        Uri myUri = new Uri(ServerName);
                        WebRequest wr = null;
                        wr = WebRequest.Create(myUri);
                        WebResponse ws = wr.GetResponse(); ws.Close();
                        dbParameterURL   = ServerName;
                        serviceLoadingSource = 1;
                        IsIConnectionAvailable = true;
                }
            }catch {
               IsIConnectionAvailable = false;
            }
            
            try {
            
            if (IsIConnectionAvailable == false) {
                        ServerName = "http://www.mirror-two.example" + KeyFileLocation;
                        Uri myUri = new Uri(ServerName);
                        WebRequest wr = null;
                        wr = WebRequest.Create(myUri);
                        WebResponse ws = wr.GetResponse(); ws.Close();
                        dbParameterURL   = ServerName;
                        serviceLoadingSource = 2;
                        IsIConnectionAvailable = true;
                }
            }catch {
               IsIConnectionAvailable = false;
            }

            try {

            if (IsIConnectionAvailable == false) {
                        ServerName = "http://www.mirror-three.example" + KeyFileLocation;
                        Uri myUri = new Uri(ServerName);
                        WebRequest wr = null;
                        wr = WebRequest.Create(myUri);
                        WebResponse ws = wr.GetResponse(); ws.Close();
                        dbParameterURL   = ServerName;
                        serviceLoadingSource = 3;
                        IsIConnectionAvailable = true;
                }
            }catch {
               IsIConnectionAvailable = false;
            }
            
            
            try {
                
                // The IP lookup always goes to DomainName, even when one of the fallback hosts was
                // the one that answered.
                WebClient webClient = new WebClient();
                webClient.Headers.Add("User-Agent", AppShared.CurrentTelsaRioAssembly);
                string getipurl="";
                getipurl  = DomainName + "/ipaddress.aspx";
                // A plain GET returns the response body as the IP text.
                LiveIP = webClient.DownloadString(getipurl);
            
            }catch {
                // Any failure in the lookup, including a network error or a bad URL, leaves LiveIP
                // at this fixed text rather than empty.
                LiveIP = "ip199";
            }

            return IsIConnectionAvailable;
        }
        /// <summary>
        /// Single-host probe for a caller-chosen URL and serviceLoadingSource value. If HasInternet
        /// is already true, no request is made and the method returns false. On the first success
        /// it sets HasInternet, so later calls skip the probe.
        /// </summary>
        public static bool IsIConnectionAvail(String ServerName,int SLoading)
        {
            bool IsIConnectionAvailable = false;
            string LogData = ServerName;
        
            try
            {
                // HasInternet acts as a one-way latch. Nothing in this method sets it back to
                // false.
                if(HasInternet==false)
                {
                    Uri myUri = new Uri(ServerName);
                    WebRequest wr = null;
                    wr = WebRequest.Create(myUri);
                    WebResponse ws = wr.GetResponse();
                    HasInternet = true;
                    dbParameterURL   = ServerName;
                    serviceLoadingSource = SLoading;
                    IsIConnectionAvailable = true;
                    LogData+=" -- Internet Available";
                }
            }
            catch (Exception ex)
            {
                IsIConnectionAvailable = false;
                LogData+=" -- Internet Not Available"+ex.ToString();
            }
            // When IsLogFile is on, each call writes a new file in ITSXmlFilePath holding the URL
            // and either the success note or the exception text. The name carries a timestamp to
            // the second, for example LogH_05-Mar-2024-14-30-07.txt.
            if (IsLogFile) {
                String ITSXmlFilePath = AppShared.ITSXmlFilePath;
                // File.Create sits outside any try block, so a missing ITSXmlFilePath folder makes
                // this method throw even after a successful probe.
                string filePath = ITSXmlFilePath + "LogH" + System.DateTime.Now.ToString("_dd-MMM-yyyy-HH-mm-ss") + ".txt";
                    using (FileStream fs = File.Create(filePath))
                    {
                        fs.Close();
                    }
                    try
                    {
                        using (StreamWriter tw = new StreamWriter(filePath))

                        {
                            tw.Write(LogData);
                            tw.Close();
                        }
                    }
                    catch { }
            }
            return IsIConnectionAvailable;
        }

        /// <summary>
        /// Returns false for null input or when the regex throws. Otherwise it returns whether the
        /// whole string matches the pattern; the ^ and $ anchors stop partial matches.
        /// </summary>
        public static bool ValidateEmailAddress(string paraEmail)//Function To Check E-mail Address Format
        {
            bool result = false;
            try
            {
                string pattern = @"^([0-9a-zA-Z]+[-._+&amp;])*[0-9a-zA-Z]+@([-0-9a-zA-Z]+[.])+[a-zA-Z]{2,6}$";

                if (paraEmail != null)
                    return Regex.IsMatch(paraEmail, pattern);


            }
            catch
            {
            }
            return result;
        }
        

        /// <summary>
        /// Any failure to remove the temp folder, such as a locked file or a missing folder, is
        /// swallowed.
        /// </summary>
        public static void DeleteTempFolder()
        {
            try
            {
                DeleteFolder(TempDirectoryPath);
            }
            catch
            {
            }
         }

        /// <summary>
        /// Deletes the folder first, so callers always start from an empty TempDirectoryPath.
        /// </summary>
        public static void CreateTempFolder()
        {
            try
            {
                DeleteTempFolder();
                DirectoryInfo objDirectoryInfo = System.IO.Directory.CreateDirectory(TempDirectoryPath);
            }
            catch
            {
            }
            }
        #endregion

        #region Settings Section

        //Function to Set Exe Setting
        public static void SetExeSetting()
        {
            // Loads the settings for the current company, branch and user and copies the values
            // onto SyteVel. Exceptions are written to the error log and not rethrown, so SyteVel
            // keeps its earlier values.
            try
            {
                //Getting dataset from the database
                DataTable dt = ITSDatabase.SelectExeSetting(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.Branch_User_Id);



                //Checking whether dataset is not empty
                if (dt.Rows.Count > 0)
                {

                    // Only the first row is used. When no row exists, nothing on SyteVel changes.
                    // Theme codes 0 to 7 map to the eight Theme values; any other code leaves
                    // ThemeID as it was.
                    DataRow dr = dt.Rows[0];

                    //Setting Theme
                    if (ConvertToInt32(dr["IC_ExeSetting_Theme"]) == 0)
                    {
                        SyteVel.ThemeID = (int)AppShared.Theme.Green;
                    }
                    else if (ConvertToInt32(dr["IC_ExeSetting_Theme"]) == 1)
                    {
                        SyteVel.ThemeID = (int)AppShared.Theme.Blue;
                    }
                    else if (ConvertToInt32(dr["IC_ExeSetting_Theme"]) == 2)
                    {
                        SyteVel.ThemeID = (int)AppShared.Theme.Red;
                    }
                    else if (ConvertToInt32(dr["IC_ExeSetting_Theme"]) == 3)
                    {
                        SyteVel.ThemeID = (int)AppShared.Theme.Pink;
                    }
                    else if (ConvertToInt32(dr["IC_ExeSetting_Theme"]) == 4)
                    {
                        SyteVel.ThemeID = (int)AppShared.Theme.Grey;
                    }
                    else if (ConvertToInt32(dr["IC_ExeSetting_Theme"]) == 5)
                    {
                        SyteVel.ThemeID = (int)AppShared.Theme.Yellow;
                    }
                    else if (ConvertToInt32(dr["IC_ExeSetting_Theme"]) == 6)
                    {
                        SyteVel.ThemeID = (int)AppShared.Theme.Orange;
                    }
                    else if (ConvertToInt32(dr["IC_ExeSetting_Theme"]) == 7)
                    {
                        SyteVel.ThemeID = (int)AppShared.Theme.Purple;
                    }



                    //Default Booking Type
                    SyteVel.DefaultBookingType = ConvertToInt32(dr["IC_ExeSetting_DefaultBookingType"]);


                    //Default Date
                    if (ConvertToInt32(dr["IC_ExeSetting_DateSet"]) == 0)
                    {
                        // A stored value of 0 selects the current date; any other value, such as 1
                        // or -1, selects LastDate.
                        SyteVel.DateSet = AppShared.BookingDate.Current;
                    }
                    else
                    {
                        SyteVel.DateSet = AppShared.BookingDate.LastDate;
                    }



                    //Default Print Report
                    if (ConvertToInt32(dr["IC_ExeSetting_PrintReport"]) == 0)
                    {
                        SyteVel.PrintReport = AppShared.PrintReport.Company;
                    }
                    else
                    {
                        SyteVel.PrintReport = AppShared.PrintReport.Blank;
                    }


                    //Boolean Setting
                    SyteVel.DefaultToolTip = ConvertToBoolean(dr["IC_ExeSetting_Tooltip"]);
                    SyteVel.RoutePopUpNeed = ConvertToBoolean(dr["IC_ExeSetting_RoutePopup"]);
                    SyteVel.PhoneValidationNeed = ConvertToBoolean(dr["IC_ExeSetting_PhoneValidation"]);
                    SyteVel.ES_IsShowCalender = ConvertToBoolean(dr["ES_IsShowCalender"]);


                    // Phone characters are stored as one comma-separated string, so "+,-" becomes
                    // {"+", "-"}. An empty value sets PhoneChara to null rather than to an empty
                    // array.
                    if (SafeString(dr["ES_Phonechara"]) != "")
                    {
                        SyteVel.PhoneChara = SafeString(dr["ES_Phonechara"]).Split(new char[] { ',' });
                    }
                    else
                    {
                        SyteVel.PhoneChara = null;
                    }

                    SyteVel.ES_IsShowBusTypeFilter = ConvertToBoolean(dr["ES_IsShowBusTypeFilter"]);
                    SyteVel.ES_IsHTTPS = ConvertToBoolean(dr["ES_IsHTTPS"]);
                    SyteVel.ES_ClearSeatsOnNewRoute = ConvertToBoolean(dr["ES_ClearSeatsOnNewRoute"]);
                    

                }


            }
            catch (Exception ex)
            {
                SetErrorLog("GetDataTableFromStringUsingCrystal : " + ex.Message);



            }
        }

        
        
        //Function to set for Only Numeric Input in Text Box
        public static void Numeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 46 is the '.' character. A second '.' is refused when the text already
            // holds one, so the sender must be a TextBox for this check.
            if (e.KeyChar == 46)
            {
                if ((sender as System.Windows.Forms.TextBox).Text.IndexOf(((char)46)) > -1)
                {
                    e.Handled = true;
                }

            }

            if (!char.IsControl(e.KeyChar))
            {
                if (!char.IsDigit(e.KeyChar))
                {
                    // Besides digits and control keys, only the decimal point (checked above) and
                    // '-' are let through; '-' may appear anywhere and more than once.
                    if (e.KeyChar.ToString() != "-" && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }

                }

            }
        }
        
        //Function to set for Only Numeric Input in Text Box
        public static void OnlyNumeric(object sender, KeyPressEventArgs e)
        {
            
            // Lets through only digits and control keys such as Backspace. Pasted text does not
            // pass through KeyPress, so it is not filtered here.
            if (!char.IsControl(e.KeyChar))
            {
                if (!char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }

            }
        }
        // Function To Direct Control Focus On Enter Key Press
        public static void SetFocusNextControl(object sender, KeyEventArgs e)
        {
            // Enter moves focus forward by sending Tab. Down moves it backward by sending
            // Shift+Tab. In both cases the key is marked handled so the control does not process
            // it as well.
            if (e.KeyCode.Equals(Keys.Enter))
            {
                e.Handled = true;
                // Controls whose Name starts with "LBL" keep their colour; any other control has
                // its background reset to white as focus leaves.
                if (!((Control)sender).Name.ToString().StartsWith("LBL", StringComparison.Ordinal))
                {
                    ((Control)sender).BackColor = Color.White;
                }
                SendKeys.Send("{TAB}");
            }
            else if (e.KeyCode.Equals(Keys.Down))
            {
                e.Handled = true;
                if (!((Control)sender).Name.ToString().StartsWith("LBL", StringComparison.Ordinal))
                {
                    ((Control)sender).BackColor = Color.White;
                }
                SendKeys.Send("+{TAB}");
            }

        }



        #endregion


        #region Data Table Functions

        //Functio To Get Distinct Records of a Data Table
        public static DataTable GetDataTableWithDistinctRecords(DataTable dt)
        {
            // Lists every column name, so rows count as duplicates only when all their column
            // values are equal.
            String[] columnName = new String[dt.Columns.Count];
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                columnName[i] = dt.Columns[i].ColumnName.ToString();

            }

            DataView dataView = new DataView(dt);
            // ToTable with distinct=true builds a new table and leaves the source table untouched.
            DataTable distinctTable = dataView.ToTable(true, columnName);

            return distinctTable;
        }

        #endregion



        #region Additional Function

        /// <summary>
        /// Makes sure ITSXmlFilePath exists, then decrypts the first line of Temp.txt in the
        /// application base folder using a fixed key. Returns an empty string if the file is
        /// missing or any step fails.
        /// </summary>
        public static string GetMackAddress_ForWebRedirect()
        {

            string mackAddress = "";
            try
            {
                if (!System.IO.Directory.Exists(ITSXmlFilePath))
                {
                    DirectoryInfo objDirectoryInfo = System.IO.Directory.CreateDirectory(ITSXmlFilePath);
                }
            }
            catch
            {
            }
            // This file is read from the executable's folder, not from ITSXmlFilePath.
            string xmlfilePath = System.AppDomain.CurrentDomain.BaseDirectory + @"Temp.txt";
            try
            {
                if (System.IO.File.Exists(xmlfilePath))
                {
                    using (TextReader Txtr = new StreamReader(xmlfilePath))
                    {
                        string EncryptedString = Txtr.ReadLine();
                        if (EncryptedString != "")
                        {
                            mackAddress = DecryptString(EncryptedString, @"YOUR_TEMP_FILE_KEY");
                        }
                        Txtr.Close();
                    }
                }
            }
            catch
            {
            }
            return mackAddress;
        }

        /// <summary>
        /// Fills strUrl and strFileName from the first row whose AUID matches. Both are cleared
        /// first, so no match or an error leaves them empty.
        /// </summary>
        public static void GetDownloadUrlAndFileName(DataTable dt, string AUID, ref string strUrl, ref string strFileName)
        {
            strUrl = "";
            strFileName = "";
            try
            {
                // The filter is set on the caller's table's DefaultView before dt is reassigned,
                // so the caller's table keeps this filter afterwards. AUID is inserted without
                // quotes, for example "AUID=42", so a non-numeric value makes the expression fail
                // and the error is logged.
                dt.DefaultView.RowFilter = "AUID=" + AUID;
                dt = dt.DefaultView.ToTable();

                if (dt.Rows.Count > 0)
                {
                    strUrl = SafeString(dt.Rows[0]["Url"]);
                    strFileName = SafeString(dt.Rows[0]["FileName"]);
                }
            }
            catch (Exception ex)
            {
                SetErrorLog("Else : GetDownloadUrlAndFileName AUID ='" + AUID + "' : " + ex.ToString());
            }
        }

        #endregion

        #region Encrypt Read and Write XML

        //Function To Write XML File
        public static void Encrypt_WriteXml(string paraXmlFileName, string paraXmlString)
        {
            // Nothing here is caught, so folder, file and encryption errors reach the caller.
            if (!System.IO.Directory.Exists(ITSXmlFilePath))
            {
                DirectoryInfo objDirectoryInfo = System.IO.Directory.CreateDirectory(ITSXmlFilePath);
            }
            string filePath = ITSXmlFilePath + paraXmlFileName;
            // File.Create empties any existing file. When paraXmlString is blank, the file is left
            // empty rather than holding the old content.
            using (FileStream fs = File.Create(filePath))
            {
                fs.Close();
            }
            if (paraXmlString.Trim() != "")

                using (StreamWriter tw = new StreamWriter(filePath))

                {
                    tw.Write(EncryptString(paraXmlString, SecretKey));
                    tw.Close();
                }
        }

        //Function To Read Encrypted XML File With String
        public static string ReadXmlAndreturnString(String paraXmlFileName)
        {
            // Returns the decrypted first line of the file, or an empty string when the file is
            // missing, SecretKey is empty, or an error is logged.
            string strXML = "";
            try
            {
                if (System.IO.File.Exists(ITSXmlFilePath + paraXmlFileName))
                {
                    CreateTempFolder();
                    // With an empty SecretKey the file is not read at all and the result stays
                    // empty.
                    if (AppShared.SecretKey != "")
                    {
                        using (TextReader Txtr = new StreamReader(ITSXmlFilePath + paraXmlFileName))
                        {
                            string EncryptedString = Txtr.ReadLine();
                            if (EncryptedString != "")
                            {
                                strXML = DecryptString(EncryptedString, AppShared.SecretKey);
                            }
                            Txtr.Close();
                        }
                    }
                    DeleteTempFolder();
                }
            }
            catch (Exception ex)
            {
                SetErrorLog("Decrypt_ReadXmlDt : " + ex.Message);

            }
            return strXML;
        }


        //Function To Read Encrypted XML File With Datatable
        public static System.Data.DataTable Decrypt_ReadXmlDt(String paraXmlFileName)
        {
            // Returns an empty DataTable when the file is missing, SecretKey is empty or reading
            // fails.
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                if (System.IO.File.Exists(ITSXmlFilePath + paraXmlFileName))
                {
                    CreateTempFolder();
                    if (AppShared.SecretKey != "")
                    {
                        // The decrypted plain-text copy is written to TempDirectoryPath under the
                        // same file name, and ReadXml parses it from there.
                        DecryptFile(ITSXmlFilePath + paraXmlFileName, TempDirectoryPath + paraXmlFileName, AppShared.SecretKey);

                        DataSet dst = new DataSet();
                // Only the first table of the DataSet is kept. A file holding no table makes
                // Tables[0] throw, and that error goes to the log.
                XmlReadMode readMode = dst.ReadXml(TempDirectoryPath + paraXmlFileName);

                        dt = dst.Tables[0];
                        // When the table has exactly one row and its first cell reads "1", that
                        // row is kept only if every column is non-empty; otherwise the result is
                        // an empty table with the same columns.
                        if (dt.Rows.Count == 1)
                        {
                            if (dt.Rows[0][0].ToString() == "1")
                            {
                                String KeysSTR = "";
                                for (int i = 0; i < dt.Columns.Count; i++)
                                {
                                    // Builds one condition per column joined by "and". For columns
                                    // A and B this gives "A <> '' and B <> ''".
                                    KeysSTR += (KeysSTR == "" ? "" : " and ") + dt.Columns[i].ColumnName + " <> ''";
                                }
                                dt.DefaultView.RowFilter = KeysSTR;
                                dt = dt.DefaultView.ToTable();
                            }
                        }
                    }
                    // Deletes the decrypted copy once the table is in memory. The catch below does
                    // not delete it, so a read failure leaves the copy in place until the next
                    // CreateTempFolder or DeleteTempFolder.
                    DeleteTempFolder();
                }
            }
            catch (Exception ex)
            {
                SetErrorLog("Decrypt_ReadXmlDt : " + ex.Message);

            }
            return dt;
        }
        #endregion

    }
}
