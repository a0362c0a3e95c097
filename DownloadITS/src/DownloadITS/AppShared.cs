using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using DownloadITS.Embedded;

namespace DownloadITS
{
    /// <summary>
    /// Holds the methods used by other applications.
    /// </summary>
    public static class AppShared
    {
        // Server Database ITS-Software parameters
        public static string HostName = "";
        public static string DatabaseName = "";
        public static string DatabaseUserName = "";
        public static string DatabasePassword = "";
        public static string DomainName = EmbeddedStringTable.ReadString(1);

        #region Encryption, Decryption Methods

        /// <summary>
        /// Encrypts the message 
        /// </summary>
        /// <param name="paraMessage">Message to encrypt</param>
        /// <param name="encKey">The key used to encrypt.</param>
        /// <returns>encrypted message</returns>
        public static string EncryptString(string paraMessage, string encKey)
        {
            byte[] resultArray;
            UTF8Encoding utfBytes = new UTF8Encoding();
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            byte[] key = hashmd5.ComputeHash(utfBytes.GetBytes(encKey));
            
            TripleDESCryptoServiceProvider desObj = new TripleDESCryptoServiceProvider();

            desObj.Key = key;
            desObj.Mode = CipherMode.ECB;
            desObj.Padding = PaddingMode.PKCS7;

            byte[] utfArray = utfBytes.GetBytes(paraMessage);

            try
            {
                 resultArray = desObj.CreateEncryptor().TransformFinalBlock(utfArray, 0, utfArray.Length);
            }
            finally
            {
                desObj.Clear();
                hashmd5.Clear();
            }

            return Convert.ToBase64String(resultArray); // Base64 allows encrypted to be encoded before being stored in db
        }


        /// <summary>
        /// Decrypts the string that was encrypted
        /// </summary>
        /// <param name="paraMessage">Encrypted message to decrypt</param>
        /// <param name="decKey">The key used to decrypt.</param>
        /// <returns>decrypted message</returns>
        public static string DecryptString(string paraMessage, string decKey)
        {
            byte[] resultArray;
            UTF8Encoding utfBytes = new UTF8Encoding();
            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            byte[] key = hashmd5.ComputeHash(utfBytes.GetBytes(decKey));

            TripleDESCryptoServiceProvider desObj = new TripleDESCryptoServiceProvider();

            desObj.Key = key;
            desObj.Mode = CipherMode.ECB;
            desObj.Padding = PaddingMode.PKCS7;

            byte[] utfArray = Convert.FromBase64String(paraMessage);

            try
            {
                resultArray = desObj.CreateDecryptor().TransformFinalBlock(utfArray, 0, utfArray.Length);
            }
            finally
            {
                desObj.Clear();
                hashmd5.Clear();
            }

            return utfBytes.GetString(resultArray);
        }

        /// <summary>
        /// Encrypts a file with a key (8 ASCII characters).
        /// DES is extremely unsafe algo. So use with extra precaution.
        /// http://en.wikipedia.org/wiki/Data_Encryption_Standard
        /// </summary>
        public static void EncryptFile(string sInputFilename, string sOutputFilename, string encKey)
        {
            FileStream fsInput = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
            FileStream fsEncrypted = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //A 64 bit key and IV is required for this provider.
            //Set secret key For DES algorithm.
            DES.Key = System.Text.Encoding.ASCII.GetBytes(encKey);
            //Set initialization vector.
            DES.IV = System.Text.Encoding.ASCII.GetBytes(encKey);

            //Create a DES encryptor from the key and the IV
            ICryptoTransform desencrypt = DES.CreateEncryptor();
            //Create Crypto Stream that transforms a stream using the encryption
            CryptoStream cryptostream = new CryptoStream(fsEncrypted, desencrypt, CryptoStreamMode.Write);
            //Read the whole file into the buffer
            byte[] bytearrayinput = new byte[fsInput.Length];
            fsInput.Read(bytearrayinput, 0, bytearrayinput.Length);
            //Write encrypted data to the crypto stream
            cryptostream.Write(bytearrayinput, 0, bytearrayinput.Length);


            //close open streams
            cryptostream.Close();
            fsInput.Close();
            fsEncrypted.Close();
        }

        public static void DecryptFile(string sInputFilename, string sOutputFilename, string decKey)
        {
            //Create the folder if it does not exist
            string outputFolder = Path.GetDirectoryName(sOutputFilename);
            if (!string.IsNullOrEmpty(outputFolder) && !Directory.Exists(outputFolder))
            {
                Directory.CreateDirectory(outputFolder);
            }
            //the same key and IV that are used for encryption should be used for decryption
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //A 64 bit key and IV is required for this provider.
            //Set secret key For DES algorithm.
            DES.Key = System.Text.Encoding.ASCII.GetBytes(decKey);
            //Set initialization vector.
            DES.IV = System.Text.Encoding.ASCII.GetBytes(decKey);

            //Create a file stream to read the encrypted file back.
            FileStream fsread = new FileStream(sInputFilename, FileMode.Open, FileAccess.Read);
            //Create a DES decryptor from the DES instance.
            ICryptoTransform desdencrypt = DES.CreateDecryptor();
            //Create crypto stream set to read and do a 
            //DES decryption transform on incoming bytes.
            CryptoStream cryptostreamDecr = new CryptoStream(fsread, desdencrypt, CryptoStreamMode.Read);
            //Write the decrypted contents to the output file.
            FileStream fsDecrypted = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);
            byte[] buffer = new byte[4096];
            int bytesRead;
            while ((bytesRead = cryptostreamDecr.Read(buffer, 0, buffer.Length)) > 0)
            {
                fsDecrypted.Write(buffer, 0, bytesRead);
            }
            fsDecrypted.Flush();
            fsDecrypted.Close();

            fsread.Close();
        }
        #endregion

    }
}
