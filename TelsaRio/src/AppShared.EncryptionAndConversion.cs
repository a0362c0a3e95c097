/*
 * Builds a per-machine identity, checks registration, converts loosely typed values, encrypts
 * strings and files, logs errors and compares the client version with the server's, all as static
 * members of AppShared. GetNewGuid_SysName keeps two encrypted .dat files beside the executable:
 * one holds a GUID plus the machine name, the other a hyphen-free GUID placed in MACAddress_2.
 * Check_Registration passes both values to the database lookup. The .dat files are written and
 * read with EncryptString/DecryptString under SecretKey, which CheckITSVesrion sets from its
 * table. SafeString and the ConvertTo helpers turn null or blank input into "", zero, false or
 * SqlDateTime.MinValue instead of throwing.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Management;

namespace TelsaRio
{
    public static partial class AppShared
    {
        //=== Start. To Create Unique System Key ====
       
        public static string GetNewGuid_SysName()
        {
            // Stays empty if SysInfo.dat cannot be written or read, and callers then receive "".
            string SysInfo = "";
           
            // Compared later, ignoring case, with the machine name stored in SysInfo.dat.
            string CurrentNetworkName = Environment.MachineName;
            // Set when the stored machine name differs from the current one, which forces
            // HardDiskID.dat to be regenerated below.
            bool CreateNewRE = false;
            try
            {
                
                // Any failure creating the folder is swallowed so the identity files are still
                // handled.
                if (!Directory.Exists(ITSXmlFilePath))
                {
                    DirectoryInfo di1 = Directory.CreateDirectory(ITSXmlFilePath);
                }
            }
            catch { }
            try
            {

                // The identity file sits beside the executable, not in ITSXmlFilePath.
                string sPath = System.AppDomain.CurrentDomain.BaseDirectory + "SysInfo.dat";
                if (!File.Exists(sPath))
                {
                    // First run: the record is a new GUID in its hyphenated text form, followed by
                    // "-" and the machine name when that name is not blank.
                    SysInfo = SafeString(Guid.NewGuid());
                    string CPU_Name = SafeString(Environment.MachineName);

                    if (CPU_Name != "")
                    {
                        SysInfo += "-" + CPU_Name;
                    }
                
                    // The empty file is created before writing, so later runs take the read branch
                    // even if nothing gets written.
                    using (FileStream fs = File.Create(sPath)) { fs.Close(); }
                    if (SysInfo.Trim() != "")
                    {
                        using (StreamWriter sw = new StreamWriter(sPath))
                        {
                            // Write to the file using StreamWriter class
                            sw.Write(EncryptString(SysInfo, SecretKey));
                            sw.Close();
                        }
                    }
                }
                else
                {
                    using (TextReader tr2 = new StreamReader(sPath))
                    {
                        string someText = tr2.ReadLine();
                        // ReadLine gives null for an empty file, which passes this test;
                        // DecryptString then throws and the catch below logs it.
                        if (someText != "")
                        {
                            SysInfo = DecryptString(someText, SecretKey);
                        }
                        tr2.Close();
                    }
                    string PreExistingNetworkName = SysInfo;
                    // Everything after the first hyphen is taken as the stored machine name. With
                    // no hyphen, IndexOf returns -1 and Substring(0) keeps the whole string.
                    int iPos = SysInfo.IndexOf("-");
                    PreExistingNetworkName = SysInfo.Substring(iPos + 1);
                    if (PreExistingNetworkName.ToUpper() != CurrentNetworkName.ToUpper())
                    {
                        CreateNewRE = true;
                    }
                }
            }
            catch (Exception logerr)
            {
                // SetErrorLog may show a message box or write to the database, depending on
                // RunAsLocal.
                SetErrorLog("Unable to create SysInfo.dat File :" + logerr.ToString());
            }
            try
            {
                string sPath1 = System.AppDomain.CurrentDomain.BaseDirectory + "HardDiskID.dat";
                // Regenerated when missing or when the machine name check above found a mismatch.
                if (!File.Exists(sPath1) || CreateNewRE)
                {
                    if (CreateNewRE)
                    {
                        DeleteFile(sPath1);
                    }
                    using (FileStream fs = File.Create(sPath1)) { fs.Close(); }
                    {
                        string MACAddress_temp = SafeString(Guid.NewGuid());
                        // Hyphens are removed, so the stored value is the GUID's 32 hex digits.
                        MACAddress_2 = MACAddress_temp.Replace("-", "") ;
                        if (MACAddress_2.Trim() != "")
                        {
                            using (StreamWriter sw = new StreamWriter(sPath1))
                            {
                                //Write to the file using StreamWriter class
                                sw.Write(EncryptString(MACAddress_2, SecretKey));
                                sw.Close();
                            }
                        }
                    }
                }

                // Always read back, even right after writing, so MACAddress_2 holds the decrypted
                // file content. Errors here are swallowed and leave MACAddress_2 as it was.
                using (TextReader tr2 = new StreamReader(sPath1))
                {
                    string someText = tr2.ReadLine();
                    if (someText != "")
                    {
                        MACAddress_2 = DecryptString(someText, SecretKey);
                    }
                    tr2.Close();
                }

            }
            catch { }
            // Returns the SysInfo.dat record; MACAddress_2 is set as a side effect.
            return SysInfo;
            
        }
        //=== End. To Create Unique System Key ====
        
        //=== Start. Check Company/Branch is registered or Not ====
        public static Boolean Check_Registration(out int paraRegiID)
        {
            bool Re_Status = false;
            // The out value stays 0 and the result false when no registration row is found.
            paraRegiID = 0;
            // Called first because it also sets MACAddress_2, which is passed to the lookup next.
            MACAddress = GetNewGuid_SysName();
            String CompName = SafeString(SystemInformation.ComputerName);
            String MachineName = SafeString(Environment.MachineName);
            String DomainName = SafeString(Environment.UserDomainName);

            System.Data.DataTable Dt_Company_Registration = ITSDatabase.FetchBranch_Company_Registration(MACAddress, MACAddress_2, CompName, MachineName, DomainName);

            if (Dt_Company_Registration.Rows.Count > 0)
            {
                // Only the first row is read, and its column names begin with "@".
                paraRegiID = ConvertToInt32(Dt_Company_Registration.Rows[0]["@ID"]);
                // Stored globally even when the status below is not 1.
                RegistrationID = paraRegiID;
                // ConvertToInt32 maps "True" to 1 and null or blank to 0, so a boolean or integer
                // status column both work.
                if (ConvertToInt32(Dt_Company_Registration.Rows[0]["@Is_RegistrationStatus"]) == 1)
                {
                    Re_Status = true;
                }
            }

            return Re_Status;
        }
        //=== End. Check Company/Branch is registered or Not ====
        public static string EncryptString(string paraMessage, string encKey)
        {
            byte[] keyArray;
            UTF8Encoding utf8 = new UTF8Encoding();
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            // MD5 gives 16 bytes, a valid two-key TripleDES key; DecryptString derives the same
            // key the same way, so any change must be made in both.
            keyArray = hashmd5.ComputeHash(utf8.GetBytes(encKey));
            TripleDESCryptoServiceProvider tdesAlgorithm = new TripleDESCryptoServiceProvider();
            tdesAlgorithm.Key = keyArray;
            // ECB uses no IV, so nothing but the key is needed to decrypt. PKCS7 pads to 8-byte
            // blocks: a 5-byte message becomes 8 bytes and 12 Base64 characters.
            tdesAlgorithm.Mode = CipherMode.ECB;
            tdesAlgorithm.Padding = PaddingMode.PKCS7;
            byte[] plaintextArray = utf8.GetBytes(paraMessage);
            ICryptoTransform encryptOR;
            try
            {
                encryptOR = tdesAlgorithm.CreateEncryptor();
                // keyArray is reused to hold the ciphertext.
                keyArray = encryptOR.TransformFinalBlock(plaintextArray, 0, plaintextArray.Length);
            }
            finally
            {
                // The providers are cleared whether or not the transform throws.
                tdesAlgorithm.Clear();
                hashmd5.Clear();
            }

            // Base64 keeps the ciphertext on one text line, which is how the .dat files are read
            // back with ReadLine.
            return Convert.ToBase64String(keyArray);
        }
        public static string DecryptString(string paraMessage, string decKey)
        {
            byte[] keyArray;
            UTF8Encoding utf8 = new UTF8Encoding();
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            keyArray = hashmd5.ComputeHash(utf8.GetBytes(decKey));
            TripleDESCryptoServiceProvider tdesAlgorithm = new TripleDESCryptoServiceProvider();
            tdesAlgorithm.Key = keyArray;
            tdesAlgorithm.Mode = CipherMode.ECB;
            tdesAlgorithm.Padding = PaddingMode.PKCS7;
            byte[] plaintextArray;
            // Null or malformed Base64 throws here, outside the try, so the exception reaches the
            // caller.
            plaintextArray = Convert.FromBase64String(paraMessage);
            ICryptoTransform encryptOR;
            try
            {
                encryptOR = tdesAlgorithm.CreateDecryptor();
                // A different key usually fails the PKCS7 padding check and throws rather than
                // returning garbage.
                keyArray = encryptOR.TransformFinalBlock(plaintextArray, 0, plaintextArray.Length);
            }
            finally
            {
                tdesAlgorithm.Clear();
                hashmd5.Clear();
            }
            // Decoded as UTF-8 to mirror the encoding used in EncryptString.
            return utf8.GetString(keyArray);
        }
        public static void EncryptFile(string sInputFilename,
          string sOutputFilename, string encKey)
        {

            FileStream fsInput = new FileStream(sInputFilename,
            FileMode.Open, FileAccess.Read);
            FileStream fsEncrypted = new FileStream(sOutputFilename,
               FileMode.Create, FileAccess.Write);
            DESCryptoServiceProvider CryptoProvider = new DESCryptoServiceProvider();
            // The same key text supplies both Key and IV, one byte per ASCII character. DES needs
            // exactly 8 bytes for each, so the key text must be 8 characters, and DecryptFile must
            // be given the same text.
            CryptoProvider.Key = System.Text.Encoding.ASCII.GetBytes(encKey);
            CryptoProvider.IV = System.Text.Encoding.ASCII.GetBytes(encKey);
            ICryptoTransform encryptor = CryptoProvider.CreateEncryptor();
            CryptoStream cryptostream = new CryptoStream(fsEncrypted,
               encryptor, CryptoStreamMode.Write);
            // The whole input is read into memory with a single Read call.
            byte[] bin = new byte[fsInput.Length];
            fsInput.Read(bin, 0, bin.Length);
            cryptostream.Write(bin, 0, bin.Length);
            // Closing the CryptoStream writes the final padded block and closes fsEncrypted as
            // well.
            cryptostream.Close();
            fsInput.Close();
            fsEncrypted.Close();

        }

        // decrypt a file using the BCL DES class
        public static void DecryptFile(string sInputFilename, string sOutputFilename, string decKey)
        {
            // The output folder is created before the input is checked, so it may exist even when
            // nothing is decrypted.
            if (!Directory.Exists(Path.GetDirectoryName(sOutputFilename)))
            {
                DirectoryInfo di1 = Directory.CreateDirectory(Path.GetDirectoryName(sOutputFilename));
            }
            // A missing input file is ignored silently and the output is left untouched.
            if (!File.Exists(sInputFilename)) { return; }
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //Key and IV for DES encryption
            DES.Key = System.Text.Encoding.ASCII.GetBytes(decKey);
            // Must match the key and IV settings used by EncryptFile.
            DES.IV = System.Text.Encoding.ASCII.GetBytes(decKey);
            FileStream fsInput = new FileStream(sInputFilename,
               FileMode.Open, FileAccess.Read);
            ICryptoTransform decryptor = DES.CreateDecryptor();
            CryptoStream encryptedStream = new CryptoStream(fsInput,
               decryptor, CryptoStreamMode.Read);
            StreamWriter sw = new StreamWriter(sOutputFilename);
            // The decrypted bytes are read as text by StreamReader and rewritten as text, so this
            // suits files that were text before encryption.
            sw.Write(new StreamReader(encryptedStream).ReadToEnd());
            sw.Flush();
            sw.Close();
            fsInput.Close();
        }
        public static String SafeString(Object paraStringValue)
        {
            // Null becomes "", and any other value is ToString'd and trimmed: "  ab " gives "ab",
            // 5 gives "5".
            if (paraStringValue == null)
            {
                paraStringValue = String.Empty;
            }
            return paraStringValue.ToString().Trim();

        }
        public static int ConvertToInt32(Object paraIntValue)
        {
            if (paraIntValue != null)
            {
                // Blank or whitespace text becomes 0.
                paraIntValue = paraIntValue.ToString().Trim() == "" ? 0 : paraIntValue;
            }
            else
            {
                paraIntValue = paraIntValue == null ? 0 : paraIntValue;
            }
            int RtnIntValue = 0;

            // Boolean values and "true"/"false" text in any case map to 1 and 0.
            if (paraIntValue.ToString().ToUpper() == "TRUE")
                RtnIntValue = 1;
            else if (paraIntValue.ToString().ToUpper() == "FALSE")
                RtnIntValue = 0;
            else
            {
                // A failed parse leaves 0: "12.5" and "3000000000" (overflow) both give 0, while "
                // 7 " parses to 7.
                bool BlnTryParse = Int32.TryParse(paraIntValue.ToString(), out RtnIntValue);
            }
            return RtnIntValue;
        }
        public static double ConvertToDouble(Object paraDoubleValue)
        {
            if (paraDoubleValue != null)
            {
                // Blank text becomes "0", so the parse below yields 0.
                paraDoubleValue = paraDoubleValue.ToString().Trim() == "" ? "0" : paraDoubleValue;
            }
            else
            {
                paraDoubleValue = paraDoubleValue == null ? "0" : paraDoubleValue;
            }
            double RtnIntValue = 0.0;
            // Parsed with the current culture, so the decimal separator depends on the machine's
            // settings; failure gives 0.
            bool BlnTryParse = double.TryParse(paraDoubleValue.ToString(), out RtnIntValue);
            return RtnIntValue;
        }
        public static Boolean ConvertToBoolean(Object paraObjValue)
        {
            int RtnIntValue = 0;
            // Null or blank gives false.
            if (SafeString(paraObjValue) == "") return Convert.ToBoolean(RtnIntValue);
            // Any nonzero integer gives true, for example "2". "0" gives false.
            bool BlnTryParse = Int32.TryParse(paraObjValue.ToString().Trim(), out RtnIntValue);
            if (BlnTryParse)
            {
                if (RtnIntValue == 1) RtnIntValue = 1;
            }
            else
            {
                // Text that is not an integer is true only for "true" in any case, so "yes" gives
                // false.
                if (SafeString(paraObjValue).ToUpper() == "TRUE") RtnIntValue = 1;
            }
            return Convert.ToBoolean(RtnIntValue);
        }

        public static Object ToDBNullValue(Object ParaObjValue)
        {
            // Anything ConvertToInt32 turns into 0 becomes DBNull: null, "", "0", "False", and
            // also non-numeric text such as "abc".
            ParaObjValue = (ConvertToInt32(ParaObjValue) == 0 || SafeString(ParaObjValue) == "") ? DBNull.Value : ParaObjValue;
            return ParaObjValue;
        }

        //=== Start .Check IS Valid DateType ====
        public static DateTime ConvertToDateTime(Object ParaDateValue)
        {
            DateTime RtnDateTimeValue;
            // Expects a non-null value, since ToString is called on it directly.
            bool BlnTryParse = DateTime.TryParse(ParaDateValue.ToString().Trim(), out RtnDateTimeValue);
            if (!BlnTryParse)
            {
                // Unparsable text falls back to the smallest value SQL Server's datetime type
                // accepts, so the result can still be stored.
                RtnDateTimeValue = (DateTime)SqlDateTime.MinValue;
            }
            return RtnDateTimeValue;
        }
        //=== End .Check IS Valid DateType ====

        #region ReturnFunctions
        //=== Start. DB Functions  ====
        public static DateTime GetServerDateTime
        {
            get
            {

                // Each read of the property queries the database again.
                return ITSDatabase.FetchServerDate();
            }
        }
        public static DateTime GetServerDateAndTime
        {
            get
            {
                // Like GetServerDateTime, each read calls the database.
                return ITSDatabase.FetchServerDateTime();
            }
        }
        //=== End. DB Functions  ====
        #endregion

        public static void SetErrorLog(string full_error)
        {
            try
            {
                string Sys_Name = SystemInformation.ComputerName;

                DateTime Server_Date = DateTime.Now;

                // With RunAsLocal the error is shown in a message box; otherwise it is written
                // through ITSDatabase. The "Form Name" and "Type" labels carry no values.
                if (RunAsLocal)
                {
                    DialogResult dialogResult1 = MessageBox.Show(Branch_UserName
                        + "\nForm Name - " + "\nDate & Time - " + DateTime.Now.ToString()
                        + "\nType - " + "\nError - " + full_error);
                }
                else
                {
                    bool qry = ITSDatabase.SetErrorLog(Branch_UserName
                       + "\nForm Name - " + "\nDate & Time - " + DateTime.Now.ToString()
                       + "\nType - " + "\nError - " + full_error);
                }

            }
            catch
            {
                // A failure during logging calls this method again with a marker prefix added to
                // the original text.
                SetErrorLog("=== Logging Process Error ==\n" + full_error.ToString());
            }
        }

        public static string GetSecretKey()
        {
            DataTable Dt_tmploginUsr = new DataTable();
            string RtnKey = "";
            try
            {
                // Reads the key from the first ITS_Company row; NOLOCK reads without waiting on
                // locks.
                Dt_tmploginUsr = ITSDatabase.GetDataTable("SELECT SecretKey FROM  ITS_Company WITH(NOLOCK)");

                if (Dt_tmploginUsr.Rows.Count > 0)
                {
                    RtnKey = SafeString(Dt_tmploginUsr.Rows[0]["SecretKey"]);
                }

            }
            catch (Exception exp)
            {
                SetErrorLog("Unable To Fetch Secrect Key - " + exp.Message);
            }
            // Returns "" when there are no rows or the query fails.
            return RtnKey;
        }
        public static bool CheckITSVesrion(DataTable paraDtKey)
        {
           
            bool RtnBoolValue = false;
            try
            {

        
                // Reset first, so these keep their defaults if the table is empty or reading
                // fails.
                ShowError = false;
                ITSServerTest = false;
                HelpLineNo = "";
                if (paraDtKey.Rows.Count > 0)
                {

                    // The settings come from tbl_XMLKey, one per row index (0–7 here, 8 further
                    // down); paraDtKey only gates this block and supplies the version and key.
                    DomainName = SafeString(tbl_XMLKey.Rows[0]["Domain_Name"]);
                    DomainName_SMS = SafeString(tbl_XMLKey.Rows[1]["Domain_Name_SMS"]);
                    DomainName_Email = SafeString(tbl_XMLKey.Rows[2]["Domain_Name_Email"]);
                    SyteVel.VersionRemarks = SafeString(tbl_XMLKey.Rows[3]["VersionRemarks"]);
                    ShowError = ConvertToBoolean(tbl_XMLKey.Rows[4]["ShowError"]);
                    ITSServerTest = ConvertToBoolean(tbl_XMLKey.Rows[5]["ITSServerTest"]);
                    HelpLineNo = SafeString(tbl_XMLKey.Rows[6]["HelpLineNo"]);
                    CopyRightYear = SafeString(tbl_XMLKey.Rows[7]["CopyRightYear"]);
                    string newVersion = "";
                    newVersion = SafeString(paraDtKey.Rows[0]["ITSVersion"]);
                    ITSVersion = newVersion;
                    // SecretKey is set here before it is used to read or write CurrentVersion.dat.
                    SecretKey = SafeString(paraDtKey.Rows[0]["SecretKey"]);

                    try
                    {
                        if (!Directory.Exists(TempDirectoryPath))
                            Directory.CreateDirectory(TempDirectoryPath);
                        FileStream fs = null;
                        // CurrentVersion.dat holds the last recorded client version, encrypted
                        // with SecretKey.
                        string sPath = System.AppDomain.CurrentDomain.BaseDirectory + "CurrentVersion.dat";
                        if (!File.Exists(sPath))
                        {
                            // On first run the file is empty, so the read below gives "" and
                            // always differs from the server version.
                            using (fs = File.Create(sPath)) { fs.Close(); }
                        }
                        //=========== Check Current Version==========////
                        if (SecretKey != "")
                        {


                            string serverversion = "";
                            using (System.IO.TextReader tr2 = new StreamReader(sPath))
                            {
                                serverversion = tr2.ReadLine();
                                tr2.Close();


                            }


                            serverversion = SafeString(serverversion);
                            if (serverversion != "")
                            {
                                serverversion = DecryptString(serverversion, SecretKey);
                            }
                            // True means the server version differs from the recorded one.
                            RtnBoolValue = (newVersion != serverversion);


                            if (newVersion != serverversion)
                            {

                                // Production and UAT download a file and leave CurrentVersion.dat
                                // unchanged. Local records the new version, so the next run
                                // matches.
                                if (OnDatabase == ConnectionType.Production)
                                {
                                    DownloadFile(DownloadableFileUrl + DownloadableFileName, System.AppDomain.CurrentDomain.BaseDirectory + DownloadableFileName);
                                }
                                else if (OnDatabase == ConnectionType.UAT)
                                {
                                    bool Rtn_Status = DownloadFile(DownloadableUATFileUrl + DownloadableUATFileName, System.AppDomain.CurrentDomain.BaseDirectory + DownloadableUATFileName);
                                }
                                else if (OnDatabase == ConnectionType.Local)
                                {
                                    using (StreamWriter sw = new StreamWriter(sPath))
                                    {
                                        // Write to the file using StreamWriter class
                                        sw.Write(EncryptString(newVersion, SecretKey));
                                        sw.Close();
                                    }
                                    RtnBoolValue = true;
                                }
                            }
                            // Row 8 must contain the running assembly's info unless RunAsLocal.
                            // UAT then forces false, overriding any earlier true from the version
                            // check.
                            if (!SafeString(tbl_XMLKey.Rows[8]["Exe_Assembly_Info"]).Contains(Currentexe_assemblyInfo) && !RunAsLocal)
                            {
                                RtnBoolValue = true;
                                if (OnDatabase == ConnectionType.UAT)
                                {
                                    RtnBoolValue = false;
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        SetErrorLog("=== Unable To Check Server Version With Client Version/Not Reachable ===" + exp.Message);
                        // Only file-system errors and 404/403 web responses, matched by exception
                        // text, trigger a retry download. That path reports true even if the
                        // download returns false.
                        if (exp.ToString().Contains("System.IO") || exp.ToString().Contains("The remote server returned an error: (404) Not Found.") || exp.ToString().Contains("The remote server returned an error: (403) Forbidden."))
                        {
                            try
                            {
                                if (OnDatabase == ConnectionType.Production)
                                {
                                    bool Rtn_Status = DownloadFile(DownloadableFileUrl + DownloadableFileName, System.AppDomain.CurrentDomain.BaseDirectory + DownloadableFileName);
                                }
                                if (OnDatabase == ConnectionType.UAT)
                                {
                                    bool Rtn_Status = DownloadFile(DownloadableUATFileUrl + DownloadableUATFileName, System.AppDomain.CurrentDomain.BaseDirectory + DownloadableUATFileName);
                                }
                                RtnBoolValue = true;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors outside the inner block are logged, and whatever RtnBoolValue held at
                // that point is returned.
                SetErrorLog("Register_Website Error" + exp.Message);
            }
            return RtnBoolValue;
        }
    }

}
