/*
 * Downloads files over HTTP(S) with a WebClient, starts a downloadable installer chosen by
 * connection type and then ends the running process, and loads or saves DataSets as XML files.
 * Encrypted storage goes through a temp folder: Encrypt_WriteXml writes plain XML to
 * TempDirectoryPath and EncryptFile places the result in ITSXmlFilePath, while Decrypt_ReadXml
 * runs the reverse path with the same SecretKey. BranchDefalutPickUp reads the AllBranch data
 * either from that encrypted file or from the in-memory ITSDatabase copy, depending on
 * XmlSourceMemory. Most failures are passed to SetErrorLog and turned into false or empty results
 * rather than thrown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Net;
using System.Net.Security;
using System.Management;
using System.Net.NetworkInformation;

namespace TelsaRio
{
    public static partial class AppShared
    {
        /// <summary>
        /// Returns true only when FileExistsOnServer reports the source present and the WebClient
        /// download completes; any exception is logged and turned into false.
        /// </summary>
        public static bool DownloadFile(String sourceFile, String destinationFile)
         {
            bool ret = false;
            try
            {
                // The callback is created once and cached, but assigning it to ServicePointManager
                // is process-wide, so it governs every later HTTPS request in the process.
                if (certValidationCallback == null)
                {
                    certValidationCallback = new RemoteCertificateValidationCallback(OnValidateCertificate);
                }
                ServicePointManager.ServerCertificateValidationCallback = certValidationCallback;

                if (FileExistsOnServer(sourceFile))
                {
                    ret = true;
                }

                // When the existence check fails, nothing is written to destinationFile and false
                // is returned.
                if (ret)
                {
                    WebClient webClient = new WebClient();
                    // The server receives the current assembly in the header, e.g. "TSAssembly-"
                    // followed by CurrentTelsaRioAssembly.
                    webClient.Headers.Add("User-Agent", "TSAssembly-" + CurrentTelsaRioAssembly);
                    webClient.DownloadFile(sourceFile, destinationFile);
                    webClient.Dispose();
                    ret = true;
                }

            }
            catch (WebException ex1)
            {
                ret = false;
                // The inner exception, when present, usually carries the underlying socket or TLS
                // cause, so its message is logged in place of the wrapper's.
                if (ex1.InnerException != null)
                {
                    SetErrorLog("Error DownloadFile, file " + sourceFile +  ", error: " + ex1.InnerException.Message);
                }
                else
                {
                    SetErrorLog("Error DownloadFile, file " + sourceFile + ", error: " + ex1.Message);
                }
            }
            catch (Exception Ex)
            {
                ret = false;
                string errorMessage = Ex.InnerException != null ? Ex.InnerException.Message : Ex.Message;
                SetErrorLog("Error DownloadFile, file " + sourceFile + ", error: " + errorMessage);
            }
            return ret;
        }

        /// <summary>
        /// Production and UAT each have their own file name and URL; a copy already in the base
        /// directory is reused without downloading. For those two types the process is killed, so
        /// true is returned only for other connection types, where nothing happens.
        /// </summary>
        public static bool RunDownloadApplication()
         {
            bool ret = false;
            try
            {
                if (OnDatabase == ConnectionType.Production)
                {
                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + DownloadableFileName) == true)
                    { 
                        // Dont download, just run it 
                    }
                    else 
                    {
                        // The download result is not checked; if the file never arrived,
                        // Process.Start throws and the catch block asks the user to install
                        // manually.
                        bool ret2 = DownloadFile(DownloadableFileUrl + DownloadableFileName, AppDomain.CurrentDomain.BaseDirectory + DownloadableFileName);             
                    } 

                    Process.Start(AppDomain.CurrentDomain.BaseDirectory + DownloadableFileName);

                    // Application.Exit only asks message loops to close, so Kill ends the process
                    // at once and no later line in this method runs.
                    Application.Exit();
                    Process.GetCurrentProcess().Kill();
                }

                if (OnDatabase == ConnectionType.UAT)
                {
                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + DownloadableUATFileName) == true)
                    {
                        // Dont download, just run it 
                    }
                    else
                    {
                        bool ret2 = DownloadFile(DownloadableUATFileUrl + DownloadableUATFileName, AppDomain.CurrentDomain.BaseDirectory + DownloadableUATFileName);
                    }

                    Process proc = Process.Start(AppDomain.CurrentDomain.BaseDirectory + DownloadableUATFileName);

                    Application.Exit();
                    Process.GetCurrentProcess().Kill();
                }

                ret = true;
            }
            catch (Exception Ex)
            {
                // Shown when downloading, starting the installer or exiting throws.
                String bugsMessage = "Please manually run the file to download the\n" +
                    " latest version of the application. " ;

                ZalviRen.Show(bugsMessage, "Manual Installing Required", ZalviRen.MessageIcon.Error);

                SetErrorLog("Exception On RunDownloadApplication : " + Ex.Message);
            }
            return ret;

        }

        #region XML Share Functions

        /// <summary>
        /// Determine the default pickup point of the current branch.
        /// </summary>
        public static void BranchDefalutPickUp()
        {
            // Stays empty in file mode when SecretKey is empty, in which case Branch_PickUpID
            // keeps its previous value.
            DataSet ds_AllBranchTmp = new DataSet();
            if (!AppShared.XmlSourceMemory)
            {  //- File
                if (AppShared.SecretKey != "")
                {
                    ds_AllBranchTmp = Decrypt_ReadXml("AllBranch");
                }
            }
            else
            {
                // DataSet.Copy copies structure and data, so the RowFilter set below acts on this
                // copy's view rather than on the shared ITSDatabase.ds_AllBranch.
                ds_AllBranchTmp = ITSDatabase.ds_AllBranch.Copy();
            }

            DataTable dt_AllBranchTmpGroup = new DataTable();
            if (ds_AllBranchTmp.Tables.Count > 0)
            {
                if (ds_AllBranchTmp.Tables[0].Rows.Count > 0)
                {
                    // With Branch_Id 12 and Branch_CityId 3 the filter is "You_Id = 12 AND
                    // PickUplevel = 0 AND Ct_Id= 3"; an empty table keeps no filter and ToTable
                    // yields an empty table.
                    ds_AllBranchTmp.Tables[0].DefaultView.RowFilter = "You_Id = " + Branch_Id + " AND PickUplevel = 0 AND Ct_Id= " + Branch_CityId + "";
                }
                dt_AllBranchTmpGroup = ds_AllBranchTmp.Tables[0].DefaultView.ToTable();
            }
            if (dt_AllBranchTmpGroup.Rows.Count > 0)
            {
                // Only the first matching row in view order is used when several pick-up points
                // match.
                Branch_PickUpID = ConvertToInt32(dt_AllBranchTmpGroup.Rows[0]["ITSPickUpPoint_Id"]);
            }
        }
        /// <summary>
        /// Read Xml file and return dataset.
        /// </summary>
        /// <param name="paraXmlPath"></param>
        /// <returns>DataSet</returns>
        public static DataSet ReadXml(string paraXmlPath)
        {
            // A missing file yields an empty DataSet with no tables; read errors are not caught
            // here and reach the caller.
            DataSet ds = new DataSet();
            if (File.Exists(paraXmlPath))
            {
                XmlReadMode xmlReadMode = ds.ReadXml(paraXmlPath);
            }
            return ds;
        }

        /// <summary>
        /// Write Xml for future loading.
        /// </summary>
        /// <param name="paraDestinationXmlPath"></param>
        /// <param name="paraDsXmls"></param>
        public static void WriteXml(string paraDestinationXmlPath, DataSet paraDsXmls)
        {
            try
            {
                // The target is deleted before writing, and the DataSet is disposed afterwards, so
                // the caller must not use it again.
                DeleteFile(paraDestinationXmlPath);
                paraDsXmls.WriteXml(paraDestinationXmlPath);
                paraDsXmls.Dispose();
                GC.Collect();
            }
            catch (Exception Ex)  
            {
                SetErrorLog("Share.bus >> WriteXml:" + Ex.Message);
            }
        }

        /// <summary>
        /// WriteXml to encrypted file.
        /// </summary>
        /// <param name="paraXmlFileName"></param> 
        /// <param name="paraDsXmls"></param>
        public static void Encrypt_WriteXml(string paraXmlFileName, DataSet paraDsXmls)
        {
            try
            {
                CreateTempFolder();

                // The DataSet must contain a table named ITSFiftyfivePowerRun; otherwise the
                // lookup yields null, the exception is logged and nothing is written.
                if (paraDsXmls.Tables["ITSFiftyfivePowerRun"].Rows.Count > 0)
                {
                    paraDsXmls.WriteXml(TempDirectoryPath + paraXmlFileName);
                }
                else
                {
                    // A table with no rows is handed to CreateBlankTableXML instead of WriteXml.
                    CreateBlankTableXML(paraDsXmls, TempDirectoryPath + paraXmlFileName);
                }

                if (!Directory.Exists(ITSXmlFilePath))
                {
                    DirectoryInfo di = Directory.CreateDirectory(ITSXmlFilePath);
                }
                // The plaintext copy in the temp folder is encrypted into ITSXmlFilePath under the
                // same file name, then DeleteTempFolder removes the plaintext.
                EncryptFile(TempDirectoryPath + paraXmlFileName, ITSXmlFilePath + paraXmlFileName, AppShared.SecretKey);

                DeleteTempFolder();
            }
            catch (Exception Ex)
            {
                SetErrorLog("Share.bus >> Encrypt_WriteXml:" + Ex.Message);
            }
            // Disposal sits outside the try, so the DataSet is released on success and on failure
            // alike; the caller gives up ownership.
            paraDsXmls.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Read from encrypted file.
        /// </summary>
        /// <param name="paraXmlFileName"></param> 
        public static DataSet Decrypt_ReadXml(string paraXmlFileName)
        {
            // Returned empty when the file is missing, SecretKey is empty, or decryption or
            // reading fails.
            DataSet ds = new DataSet();
            try
            {
                if (File.Exists(ITSXmlFilePath + paraXmlFileName) == true)
                {
                    CreateTempFolder();
                    if (SecretKey != "")
                    {
                        // Decrypted XML is read from the temp folder and is removed with it by
                        // DeleteTempFolder.
                        DecryptFile(ITSXmlFilePath + paraXmlFileName, TempDirectoryPath + paraXmlFileName, SecretKey);
                        ds.ReadXml(TempDirectoryPath + paraXmlFileName);
                    }
                    //Delete temp the folder.
                    DeleteTempFolder();
                }
            }
            catch (Exception Ex)
            {
                SetErrorLog("Share.bus >> Decrypt_ReadXml:" + Ex.Message);
            }

            return ds;
        }

        /// <summary>
        /// To delete file
        /// </summary>
        /// <param name="paraFilePath"></param>
        public static void DeleteFile(string paraFilePath)
        {
            try
            {
                if (File.Exists(paraFilePath))
                {
                    File.Delete(paraFilePath);
                }

            }
            catch (Exception Ex)
            {
                SetErrorLog("Share.bus >> DeleteFile:" + Ex.Message);
            }
        }

        /// <summary>
        /// To delete file
        /// </summary>
        /// <param name="paraFileName"></param>
        /// <param name="IsXML"></param>
        public static void DeleteFile(string paraFileName, bool IsXML)
        {
            // The name is resolved against ITSXmlFilePath, so callers pass only the XML file name.
            try
            {
                if (File.Exists(ITSXmlFilePath + paraFileName))
                {
                    File.Delete(ITSXmlFilePath + paraFileName);
                }

            }
            catch (Exception Ex)
            {
                SetErrorLog("Share.bus >> DeleteFile:" + Ex.Message);
            }
        }

        /// <summary>
        /// To delete folder
        /// </summary>
        /// <param name="paraFilePath"></param>
        public static void DeleteFolder(string paraFilePath)
        {
            try
            {
                if (Directory.Exists(paraFilePath))
                {
                    // Passing true removes the folder together with all files and subfolders in
                    // it.
                    Directory.Delete(paraFilePath, true);
                }

            }
            catch (Exception Ex)
            {
                SetErrorLog("Share.bus >> DeleteFolder:" + Ex.Message);
            }
        }

        /// <summary>
        ///  To create file.
        /// </summary>
        /// <param name="paraFilePath"></param>
        public static void CreateFile(string paraFilePath)
        {
            try
            {
                // File.Create truncates an existing file to zero length; any failure is ignored,
                // so callers cannot tell whether the file exists afterwards.
                using (FileStream fs = File.Create(paraFilePath))
                {
                    fs.Close();
                }
            }
            catch { }
        }

        #endregion
    }
}
