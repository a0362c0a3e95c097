/*
 * Drives a serial-attached display by turning each screen into an image and streaming it as raw
 * pixel bytes. Each public method opens a port through setDefaultDisplay, loads or composes an
 * image, has readJpegFile convert it to 16-bit RGB565 pixels, puts a fixed six-byte header in
 * front and writes the packet, then closes the port in finally. All methods append to one static
 * StringBuilder log. saveLog writes that log to Logs\DeviceLogs.txt only when debugMode is 1, and
 * it empties the buffer whether or not it writes. Failures are caught, logged, shown in a message
 * box and returned as false.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Management;
namespace TelsaRio.DataBase
{
    /// <summary>
    /// Keeps no instance state. Every field is static, so all instances and calls share the same
    /// log buffer and font field.
    /// </summary>
    public class QrDisplay : IQrDisplay
    {
        /// <summary>
        /// Directory of the executing assembly. The image, QR and log paths are all built from it.
        /// </summary>
        static string BasePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Created lazily by whichever method runs first. saveLog empties it, so each saved entry
        /// holds what has built up since the previous saveLog.
        /// </summary>
        static StringBuilder logger = null;


        /// <summary>
        /// Replaced by each rendering method before it draws the amount: 14 px for the transaction
        /// screen and 25 px for the success screen.
        /// </summary>
        static Font amountFont = null;
        static string RootBasePath = BasePath + "\\DataBase\\QRs";
        /// <summary>
        /// Fixed screen artwork: the home, stencil and success images.
        /// </summary>
        static string BasePathImg = RootBasePath + "\\Images";
        /// <summary>
        /// Per-transaction PNGs, which the display methods both read and write.
        /// </summary>
        static string BasePathQr = RootBasePath + "\\QR";

        /// <summary>
        /// Sends a prepared home image with no composition, using home_hd_Custom.jpg when it exists
        /// and home_hd.jpg otherwise. mid is only logged. Returns true once the write returns.
        /// </summary>
        public bool showHomeScreen(string mid, string portName, int baudRate, int parity, int dataBits, int stopBits, int debugMode)
        {
            try
            {
                if (logger == null)
                {
                    logger = new StringBuilder();
                }
                logger.AppendLine(DateTime.Now.ToString() + " displayHomeScreen(mid:" + mid + ", portName:" + portName + ", baudRate:" + baudRate + ", parity:" + parity + ", dataBits:" + dataBits + ", stopBits:" + stopBits + ", debugMode:" + debugMode + ")");
            }
            catch { }
            bool returnValue = false;
            SerialPort serialPort = null;
            try
            {
                // A null port means setDefaultDisplay used up its three attempts or found no other
                // port. Throwing sends that case through the same message-box path as any other
                // error.
                serialPort = setDefaultDisplay(mid, portName, baudRate, parity, dataBits, stopBits, debugMode);
                if (serialPort == null)
                {
                    try { logger.AppendLine(DateTime.Now.ToString() + " serialPort == null"); } catch { }
                    throw new Exception("Device is not connected on port " + portName);
                }
                string strFilePath = BasePathImg + "\\home_hd.jpg";
                if (File.Exists(BasePathImg + "\\home_hd_Custom.jpg"))
                {
                    strFilePath = BasePathImg + "\\home_hd_Custom.jpg";
                }
                // The packet carries no width or height, only the header plus width*height*2 pixel
                // bytes, so the image's pixel size decides the packet length.
                byte[] imageData = readJpegFile(strFilePath);
                // Same header as in sendImgDataToQrDisplay; keep the two in step.
                byte[] serialPackage = new byte[] { 0xa5, 0x5a, 0x06, 0x00, 0x00, 0x64 };
                byte[] serialPackage1 = appendByteArray<byte>(serialPackage, imageData);
                // Unlike sendImgDataToQrDisplay, this path writes without discarding the port
                // buffers first.
                serialPort.Write(serialPackage1, 0, serialPackage1.Length);
                returnValue = true;
            }
            catch (Exception ex)
            {
                string exMsg = "Error! " + ex.Message + System.Environment.NewLine + "StackTrace:" + ex.StackTrace;
                try { logger.AppendLine(DateTime.Now.ToString() + " " + exMsg); } catch { }
                MessageBox.Show(exMsg);
                returnValue = false;
            }
            finally
            {
                if (serialPort != null)
                {
                    bool isClosed = closeSerialPort(serialPort, debugMode);
                }
                // Runs on success and failure alike, then clears the shared log.
                saveLog("showHomeScreen", logger.ToString(), debugMode);
            }

            return returnValue;
        }

        /// <summary>
        /// Builds a payment screen: the stencil image, the QR PNG named by qrcode_id, an optional
        /// order_id PNG and the formatted amount. It saves the result over the QR PNG and sends it.
        /// The return value comes from sendImgDataToQrDisplay.
        /// </summary>
        public bool displayTxnQr(string mid, string portName, int baudRate, int parity, int dataBits, int stopBits, string order_id, string order_amount, string qrcode_id, string currencySign, int debugMode)
        {
            if (logger == null)
            {
                logger = new StringBuilder();
            }

            try { logger.AppendLine(DateTime.Now.ToString() + " displayHomeScreen(mid:" + mid + ", portName:" + portName + ", baudRate:" + baudRate + ", parity:" + parity + ", dataBits:" + dataBits + ", stopBits:" + stopBits + ", order_id:" + order_id + ", order_amount:" + order_amount + ", qrcode_id:" + qrcode_id + ", debugMode:" + debugMode + ")"); }
            catch { }
            SerialPort serialPort = null;
            Image dispImg1 = null;
            Image dispImg2 = null;
            Image currImg = null;
            Image amountProvidedBySgsNpciImg = null;
            Graphics dispGraphics = null;
            bool returnValue = false;
            try
            {
                // Null or empty currencySign falls back to "Rs ".
                if (string.IsNullOrEmpty(currencySign))
                {
                    currencySign = "Rs ";
                }
                // decimal.Parse and the amount format both use the current culture, so separators
                // depend on the machine's regional settings.
                order_amount = formatAmount(order_amount);
                try { logger.AppendLine(DateTime.Now.ToString() + " displayHomeScreen(order_amount:" + order_amount + ")"); }
                catch { }
                // The port is opened only after formatAmount, so a non-numeric amount fails before
                // any serial access.
                serialPort = setDefaultDisplay(mid, portName, baudRate, parity, dataBits, stopBits, debugMode);

                if (serialPort == null)
                {
                    try { logger.AppendLine(DateTime.Now.ToString() + " serialPort == null"); } catch { }
                    throw new Exception("Device is not connected on port " + portName);
                }
                // Image.FromFile keeps each source file locked until that image is disposed.
                dispImg1 = Image.FromFile(BasePathImg + "//HD_phone_Stencil.jpg");
                dispImg2 = Image.FromFile(BasePathQr + "//" + qrcode_id + ".png");
                dispGraphics = Graphics.FromImage(dispImg1);

                // x = (stencilWidth - qrWidth)/2 centres the QR. The same expression plus 3 gives
                // y, so the top offset also follows the width difference. Example: a 320-wide
                // stencil and a 200-wide QR give x = 60 and y = 63.
                dispGraphics.DrawImage(dispImg2, ((dispImg1.Width - dispImg2.Width) / 2), ((dispImg1.Width - dispImg2.Width) / 2) + 3, dispImg2.Height, dispImg2.Width);
                // Disposing here releases the lock on the QR file, which the composed image is
                // later saved over.
                dispImg2.Dispose();
                dispImg2 = null;


                // The order_id PNG is looked for only when qrcode_id is shorter than 9 characters.
                // It is drawn 313 px below the QR's offset base, so with the numbers above its y
                // is 373.
                if (qrcode_id.Length < 9)
                {
                    string imgSignFileName = BasePathQr + "//" + order_id + ".png";
                    if (File.Exists(imgSignFileName))
                    {
                        amountProvidedBySgsNpciImg = Image.FromFile(imgSignFileName);
                        dispGraphics.DrawImage(amountProvidedBySgsNpciImg, ((dispImg1.Width - amountProvidedBySgsNpciImg.Width) / 2), ((dispImg1.Width - amountProvidedBySgsNpciImg.Width) / 2) + 313, amountProvidedBySgsNpciImg.Height, amountProvidedBySgsNpciImg.Width);
                    }
                }

                amountFont = new Font("Verdana", 14.0f, FontStyle.Bold, GraphicsUnit.Pixel);
                // No currency image is loaded in this method, so the sign is drawn as text in
                // front of the amount.
                if (currImg == null)
                {
                    // The regex pulls digits, one separator character and two decimals from the
                    // formatted amount. For example, "1250.50" becomes "Rs 1250.50", centred
                    // horizontally at y = 230 using the measured text width.
                    order_amount = currencySign + Regex.Match(order_amount, @"\d+.\d{2}").Value;
                    try { logger.AppendLine(DateTime.Now.ToString() + "  " + order_amount); } catch { }
                    Size size_1 = TextRenderer.MeasureText(order_amount, amountFont);
                    dispGraphics.DrawString(order_amount, amountFont, Brushes.Black, (dispImg1.Size.Width - size_1.Width) / 2, 230);
                }
                else
                {
                    order_amount = " " + Regex.Match(order_amount, @"\d+.\d{2}").Value;
                    try { logger.AppendLine(DateTime.Now.ToString() + "  " + order_amount); } catch { }
                    Size size_1 = TextRenderer.MeasureText(order_amount, amountFont);
                    dispGraphics.DrawImage(currImg, (dispImg1.Size.Width - size_1.Width - currImg.Width) / 2, 220, currImg.Width, currImg.Height);
                    dispGraphics.DrawString(order_amount, amountFont, Brushes.Black, (dispImg1.Size.Width - size_1.Width + currImg.Width) / 2, 230);
                }

                // Same path as the QR source. A later call with this qrcode_id will load this
                // composed screen as its QR.
                string strPathAndQuery = BasePathQr + "//" + qrcode_id + ".png";
                dispImg1.Save(strPathAndQuery);
                FileInfo qrDetails = new FileInfo(strPathAndQuery);
                // FullName makes the path absolute. readJpegFile decodes the PNG through Bitmap.
                bool resultFlag = sendImgDataToQrDisplay(serialPort, qrDetails.FullName);
                try { logger.AppendLine(DateTime.Now.ToString() + " sendToDisplay(StatusTrue/False) : " + resultFlag.ToString()); } catch { }
                if (resultFlag)
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = false;
                }
            }
            catch (Exception ex)
            {
                string exMsg = "Error! " + ex.Message + System.Environment.NewLine + "StackTrace:" + ex.StackTrace;
                try { logger.AppendLine(DateTime.Now.ToString() + " " + exMsg); } catch { }
                // This entry is logged under the port name. saveLog then clears the buffer, so the
                // finally-block entry holds only the cleanup lines.
                saveLog(portName, logger.ToString(), debugMode);
                MessageBox.Show(exMsg);
                returnValue = false;
            }
            finally
            {
                // The port is closed first, then each image and the Graphics are disposed. Each
                // step is logged.
                if (serialPort != null)
                {
                    bool isClosed = closeSerialPort(serialPort, debugMode);
                    try { logger.AppendLine(DateTime.Now.ToString() + " displayTxnQr serialPort Closed"); } catch { }
                }
                if (dispImg1 != null)
                {
                    dispImg1.Dispose();
                    try { logger.AppendLine(DateTime.Now.ToString() + " displayTxnQr dispImg1 Closed"); } catch { }
                }
                if (dispGraphics != null)
                {
                    dispGraphics.Dispose();
                    try { logger.AppendLine(DateTime.Now.ToString() + " displayTxnQr dispGraphics Closed"); } catch { }
                }
                if (dispImg2 != null)
                {
                    dispImg2.Dispose();
                    try { logger.AppendLine(DateTime.Now.ToString() + " displayTxnQr dispImg2 Closed"); } catch { }
                }
                if (currImg != null)
                {
                    currImg.Dispose();
                    try { logger.AppendLine(DateTime.Now.ToString() + " displayTxnQr currImg Closed"); } catch { }
                }
                if (amountProvidedBySgsNpciImg != null)
                {
                    amountProvidedBySgsNpciImg.Dispose();
                    try { logger.AppendLine(DateTime.Now.ToString() + " displayTxnQr amountProvidedBySgsNpciImg Closed"); } catch { }
                }
                saveLog("displayTxnQr", logger.ToString(), debugMode);
            }
            return returnValue;
        }


        /// <summary>
        /// Draws the amount at y = 400 on success_hd.jpg in a 25-px font, saves the result as the
        /// order_id PNG in the QR folder and sends it.
        /// </summary>
        public bool showSuccessScreen(string mid, string portName, int baudRate, int parity, int dataBits, int stopBits, string order_id, string order_amount, string currencySign, int debugMode)
        {
            if (logger == null)
            {
                logger = new StringBuilder();
            }

            try { logger.AppendLine(DateTime.Now.ToString() + " showSuccessScreen()"); }
            catch { }
            SerialPort serialPort = null;
            Image dispImg1 = null;
            Image currImg = null;
            Graphics dispGraphics = null;
            try
            {
                if (string.IsNullOrEmpty(currencySign))
                {
                    currencySign = "Rs ";
                }
                order_amount = formatAmount(order_amount);
                serialPort = setDefaultDisplay(mid, portName, baudRate, parity, dataBits, stopBits, debugMode);

                if (serialPort == null)
                {
                    try { logger.AppendLine(DateTime.Now.ToString() + " serialPort == null"); } catch { }
                    throw new Exception("Device is not connected on port " + portName);
                }
                dispImg1 = Image.FromFile(BasePathImg + "//success_hd.jpg");
                dispGraphics = Graphics.FromImage(dispImg1);

                // If this custom image exists, it is drawn beside the amount in place of the
                // currencySign text.
                if (File.Exists(BasePathImg + "//payment_success_custom.jpg"))
                {
                    currImg = Image.FromFile(BasePathImg + "//payment_success_custom.jpg");
                }

                amountFont = new Font("Verdana", 25.0f, FontStyle.Bold, GraphicsUnit.Pixel);

                if (currImg == null)
                {
                    order_amount = currencySign + Regex.Match(order_amount, @"\d+.\d{2}").Value;
                    Size size_1 = TextRenderer.MeasureText(order_amount, amountFont);
                    // Centred with the measured text width. For example, a 480-wide image and
                    // 120-wide text give x = 180.
                    dispGraphics.DrawString(order_amount, amountFont, Brushes.Black, (float)(dispImg1.Size.Width - size_1.Width) / 2, 400);
                }
                else
                {
                    order_amount = " " + Regex.Match(order_amount, @"\d+.\d{2}").Value;
                    Size size_1 = TextRenderer.MeasureText(order_amount, amountFont);
                    // Image and text are centred as a pair, then nudged right by 10 and 40 px. For
                    // example, width 480, text 120 and image 40 put the image at 170 and the text
                    // at 240.
                    dispGraphics.DrawImage(currImg, (dispImg1.Size.Width - size_1.Width - currImg.Width) / 2 + 10, 400, currImg.Width, currImg.Height);
                    dispGraphics.DrawString(order_amount, amountFont, Brushes.Black, (dispImg1.Size.Width - size_1.Width + currImg.Width) / 2 + 40, 400);
                }



                // Same file name that displayTxnQr looks for as its optional order image when
                // qrcode_id is short.
                string strPathAndQuery = BasePathQr + "//" + order_id + ".png";
                dispImg1.Save(strPathAndQuery);
                FileInfo qrDetails = new FileInfo(strPathAndQuery);
                // Both returns leave through finally, which still closes the port. This success
                // path does not call saveLog, so its lines stay in the buffer until the next
                // saveLog.
                if (sendImgDataToQrDisplay(serialPort, qrDetails.FullName))
                {
                    try { logger.AppendLine(DateTime.Now.ToString() + " sendImgDataToQrDisplay() : Success"); } catch { }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                string exMsg = "Error! " + ex.Message + System.Environment.NewLine + "StackTrace:" + ex.StackTrace;
                try { logger.AppendLine(DateTime.Now.ToString() + " " + exMsg); } catch { }
                saveLog("showSuccessScreen", logger.ToString(), debugMode);
                MessageBox.Show(exMsg);
                return false;
            }
            finally
            {
                if (serialPort != null)
                {
                    bool isClosed = closeSerialPort(serialPort, debugMode);
                }
                if (dispGraphics != null)
                {
                    dispGraphics.Dispose();
                }
                if (dispImg1 != null)
                {
                    dispImg1.Dispose();
                }
            }
        }

        /// <summary>
        /// Tries up to three times to open a port. On IOException it closes the port, asks
        /// findCMBpos for the first detected port, and retries with that name, or returns null if
        /// none is found. Any other exception retries the same name. The caller owns the returned
        /// open port and must close it.
        /// </summary>
        private SerialPort setDefaultDisplay(string mid, string portName, int baudRate, int parityPort, int dataBits, int stopBitsPort, int debugMode)
        {
            for (int i = 0; i < 3; i++)
            {
                if (logger == null)
                {
                    logger = new StringBuilder();
                }

                try { logger.AppendLine(DateTime.Now.ToString() + " --------------------iteration " + i); } catch { }
                SerialPort serialPort = null;
                try
                {
                    // The integers are cast straight to the enums. For Parity, 0=None, 1=Odd,
                    // 2=Even, 3=Mark, 4=Space. For StopBits, 1=One, 2=Two, 3=OnePointFive.
                    // StopBits 0 (None) is rejected with ArgumentOutOfRangeException and goes to
                    // the general catch.
                    serialPort = new SerialPort(portName, baudRate, (System.IO.Ports.Parity)parityPort, dataBits, (System.IO.Ports.StopBits)stopBitsPort);
                    serialPort.RtsEnable = true;
                    serialPort.DtrEnable = true;

                    // A newly constructed SerialPort reports closed, so Open runs here. Open
                    // throws UnauthorizedAccessException when the port is held elsewhere.
                    if (!serialPort.IsOpen)
                    {
                        serialPort.Open();
                        try { logger.AppendLine(DateTime.Now.ToString() + " serialPort.Open()"); } catch { }
                    }
                    else
                    {
                        try { logger.AppendLine(DateTime.Now.ToString() + " serialPort.IsOpen()=true"); } catch { }
                    }
                    try { logger.AppendLine(DateTime.Now.ToString() + " Returin opened serialPort"); } catch { }
                    return serialPort;
                }
                catch (IOException ex)
                {
                    if (serialPort != null)
                    {
                        serialPort.Close();
                        serialPort.Dispose();
                        serialPort = null;
                        try { logger.AppendLine(DateTime.Now.ToString() + " serialPort.Close()"); } catch { }
                    }

                    string exMsg = "Error! " + ex.Message + System.Environment.NewLine + "StackTrace:" + ex.StackTrace;
                    try { logger.AppendLine(DateTime.Now.ToString() + " " + exMsg); } catch { }
                    saveLog(portName, logger.ToString(), debugMode);
                    // The retry continues only with a port name found by WMI, so later iterations
                    // may target a different port than the caller passed.
                    portName = findCMBpos();
                    if (string.IsNullOrEmpty(portName))
                    {
                        return null;
                    }

                    else
                    {
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    if (serialPort != null)
                    {
                        serialPort.Close();
                        serialPort.Dispose();
                        serialPort = null;
                        try { logger.AppendLine(DateTime.Now.ToString() + " serialPort.Close()"); } catch { }
                    }
                    string exMsg = "Error! " + ex.Message + System.Environment.NewLine + "StackTrace:" + ex.StackTrace;
                    try { logger.AppendLine(DateTime.Now.ToString() + " " + exMsg); } catch { }
                    saveLog(portName, logger.ToString(), debugMode);
                }
            }
            // Reached after three failures that did not return early.
            return null;
        }

        /// <summary>
        /// Decodes any image that Bitmap can load into 2 bytes per pixel as RGB565, high byte
        /// first. Rows run bottom to top, and each row runs left to right. Example: pixel
        /// (255,128,0) gives R=31, G=32, B=0, so 0xF800|0x0400 = 0xFC00, sent as FC 00.
        /// </summary>
        private byte[] readJpegFile(string path)
        {
            Bitmap bmp = new Bitmap(path);
            // Two bytes per pixel. For example, 480x320 gives 307200 bytes.
            byte[] data = new byte[bmp.Width * bmp.Height * 2];
            int j = 0;
            for (int i = 0; i < bmp.Height; i += 1)
            {
                for (int ii = 0; ii < bmp.Width; ii += 1)
                {
                    // (Height - i) - 1 flips vertically, so output row 0 is the bottom image row.
                    // The shifts keep the top 5, 6 and 5 bits of R, G and B.
                    byte bmbr = (byte)((bmp.GetPixel(ii, (bmp.Height - i) - 1).R) >> 3 & 0x1f);
                    byte bmbg = (byte)((bmp.GetPixel(ii, (bmp.Height - i) - 1).G) >> 2 & 0x3f);
                    byte bmbb = (byte)((bmp.GetPixel(ii, (bmp.Height - i) - 1).B) >> 3 & 0x1f);
                    ushort value_1 = (ushort)(bmbr << 11);
                    ushort value_2 = (ushort)(bmbg << 5);
                    ushort value_3 = (ushort)(bmbb);
                    ushort rgb565 = (ushort)(value_1 | value_2 | value_3);
                    data[j] = (byte)(rgb565 >> 8);
                    data[j + 1] = (byte)rgb565;
                    j += 2;
                }
            }
            bmp.Dispose();
            return data;
        }

        /// <summary>
        /// Returns a new array with the first array's items followed by the second's. Either input
        /// being null throws.
        /// </summary>
        private T[] appendByteArray<T>(T[] _tarray1, T[] _tarray2)
        {
            if (logger == null)
            {
                logger = new StringBuilder();
            }

            try { logger.AppendLine(DateTime.Now.ToString() + " appendByteArray()"); }
            catch { }
            T[] _returnArray = new T[_tarray1.Length + _tarray2.Length];
            Array.Copy(_tarray1, 0, _returnArray, 0, _tarray1.Length);
            Array.Copy(_tarray2, 0, _returnArray, _tarray1.Length, _tarray2.Length);
            return _returnArray;
        }

        /// <summary>
        /// Returns true when the port closes or is null. If Close or Dispose throws, it shows a
        /// message box and returns false. Callers ignore the result.
        /// </summary>
        private bool closeSerialPort(SerialPort serialPort, int debugMode)
        {
            if (logger == null)
            {
                logger = new StringBuilder();
            }
            logger.AppendLine(DateTime.Now.ToString() + " closeSerialPort()");
            try
            {
                if (serialPort != null)
                {
                    serialPort.Close();
                    try { logger.AppendLine(DateTime.Now.ToString() + " serialPort.Closed() - Success"); } catch { }
                    serialPort.Dispose();
                    try { logger.AppendLine(DateTime.Now.ToString() + " serialPort.Dispose()"); } catch { }
                    return true;
                }
                else
                {
                    try { logger.AppendLine(DateTime.Now.ToString() + " serialPort.IsNull"); } catch { }
                    return true;
                }
            }
            catch (Exception ex)
            {
                string exMsg = "Error! " + ex.Message + System.Environment.NewLine + "StackTrace:" + ex.StackTrace;
                try { logger.AppendLine(DateTime.Now.ToString() + " " + exMsg); } catch { }
                saveLog("closeSerialPort", logger.ToString(), debugMode);
                MessageBox.Show(exMsg);
                return false;
            }
        }

        /// <summary>
        /// Writes only when debugMode is 1. Each entry is a separator line with the label appended,
        /// then the log text. If the write fails, it tries once more with the error message in
        /// front; an exception from that second attempt leaves saveLog.
        /// </summary>
        private static void saveLog(string fileName, string logs, int debugMode)
        {
            if (debugMode == 1)
            {
                FileStream fs = null;
                try
                {
                    fs = File.Open(@Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Logs\\DeviceLogs.txt", FileMode.Append, FileAccess.Write);
                    using (StreamWriter writer = new StreamWriter(fs))
                    {
                        writer.WriteLine("################################ ValbeRex_Device_logs ####################################" + fileName + Environment.NewLine + logs);
                    }
                    fs.Dispose();
                }
                catch (Exception ex)
                {
                    string exMsg = "Error! " + ex.Message + System.Environment.NewLine + "StackTrace:" + ex.StackTrace;
                    fs = File.Open(@Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Logs\\DeviceLogs.txt", FileMode.Append, FileAccess.Write);
                    using (StreamWriter writer = new StreamWriter(fs))
                    {
                        writer.WriteLine("################################ ValbeRex_Device_logs ####################################" + Environment.NewLine + exMsg + Environment.NewLine + "################################ ValbeRex_Device_logs ####################################" + fileName + Environment.NewLine + logs);
                    }
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Dispose();
                        fs = null;
                    }
                }
            }
            // Runs for every debugMode, so with logging off the built-up text is simply discarded.
            logger.Length = 0;
        }

        /// <summary>
        /// Returns the DeviceID of the first WIN32_SerialPort instance (for example "COM3"), or an
        /// empty string when none is listed.
        /// </summary>
        private string findCMBpos()
        {
            if (logger == null)
            {
                logger = new StringBuilder();
            }

            string portName = string.Empty;
            // Mono has no WMI (its ManagementObjectSearcher throws NotImplementedException): there
            // the first port that SerialPort lists is taken.
            if (Type.GetType("Mono.Runtime") != null)
                portName = SerialPort.GetPortNames().FirstOrDefault() ?? string.Empty;
            else
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM WIN32_SerialPort"))
            using (ManagementObjectCollection searchObj = searcher.Get())
            {
                // Only the first instance is used; break stops the loop after it.
                foreach (ManagementObject obj in searchObj)
                {
                    portName = (string)obj.GetPropertyValue("DeviceID");
                    logger.AppendLine(DateTime.Now.ToString() + " Returning portName : " + portName);
                    break;
                }
            }
            // Logged on every call, including when a port was found.
            logger.AppendLine(DateTime.Now.ToString() + " Cannot CMB portName is NOT Found : " + portName + ")");
            return portName;
        }

        /// <summary>
        /// Parses the amount and writes it with two decimals and no group separators. The result
        /// is passed to the regex in the callers, so any change here must keep a digits,
        /// separator, two-digit pattern that the regex can match.
        /// </summary>
        private string formatAmount(string amount)
        {
            // Non-numeric input throws FormatException and null throws ArgumentNullException.
            // Callers catch both in their general error path.
            decimal d = decimal.Parse(amount);

            // "0.00" gives two decimals and no grouping. For example, 1234.5 becomes "1234.50" and
            // 12.345 becomes "12.35".
            return d.ToString("0.00");
        }

        /// <summary>
        /// Converts the image file to pixels, adds the header, discards pending port data and
        /// writes. On failure it shows a message box and returns false. It leaves the port open for
        /// the caller to close.
        /// </summary>
        private bool sendImgDataToQrDisplay(SerialPort serialPort, string path)
        {
            if (logger == null)
            {
                logger = new StringBuilder();
            }

            try { logger.AppendLine(DateTime.Now.ToString() + " sendImgDataToQrDisplay()"); }
            catch { }
            bool returnValue;
            try
            {
                byte[] imageData = readJpegFile(path);
                byte[] serialPackage = new byte[] { 0xa5, 0x5a, 0x06, 0x00, 0x00, 0x64 };

                byte[] serialPackage1 = appendByteArray<byte>(serialPackage, imageData);

                // Drops stale bytes in both directions so only this packet goes out.
                clearSerialBuffer(serialPort);
                // Blocks until the whole packet is handed to the driver. The default WriteTimeout
                // is infinite.
                serialPort.Write(serialPackage1, 0, serialPackage1.Length);
                try { logger.AppendLine(DateTime.Now.ToString() + " serialPort.Write(serialPackage1, 0, serialPackage1.Length)"); }
                catch { }
                returnValue = true;
            }
            catch (Exception ex)
            {
                string exMsg = "Error! " + ex.Message + System.Environment.NewLine + "StackTrace:" + ex.StackTrace;
                MessageBox.Show("sendImgDataToQrDisplay() " + exMsg);
                try { logger.AppendLine(DateTime.Now.ToString() + " sendMessage to serial - catch block ="+exMsg); }
                catch { }
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Requires an open port; both Discard calls throw InvalidOperationException when it is
        /// closed.
        /// </summary>
        private void clearSerialBuffer(SerialPort serialPort)
        {
            serialPort.DiscardInBuffer();
            try { logger.AppendLine(DateTime.Now.ToString() + " serialPort.DiscardInBuffer()"); }
            catch { }
            serialPort.DiscardOutBuffer();
            try { logger.AppendLine(DateTime.Now.ToString() + " serialPort.DiscardOutBuffer()"); }
            catch { }
        }
    }
}
