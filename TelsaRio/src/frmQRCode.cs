/*
 * Shows a payment QR code, polls a callback URL for the payment result, and reports the outcome
 * through AppShared.QRstatus. The constructor stores the URLs, decryption key and payment data,
 * and clears AppShared.QRPort unless it names a serial port that currently exists; every qrdis
 * call is skipped when QRPort is empty. On Load, ShowQR checks the URL fields, loads the images
 * and starts two timers. ticktimer polls the callback and closes the form on some statuses, while
 * _timer counts down and closes it when the count reaches zero. Every exit path sets QRstatus
 * before Close, and FormClosed stops both timers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Net.NetworkInformation;
using TelsaRio.PROP;
using TelsaRio.DataBase;

namespace TelsaRio
{
  public partial class frmQRCode : Form
  {
    Int32 ItemId;
    /// <summary>
    /// Seconds remaining in the countdown, seeded from TimeoutSeconds; only an exact zero ends the
    /// session.
    /// </summary>
    Int32 Qty;
    /// <summary>
    /// Read from CallbackURLHit and used as a multiplier for the polling interval.
    /// </summary>
    Int32 counter;
    /// <summary>
    /// Created only in InitTimer, so it stays null when ShowQR closes the form before the timers
    /// start; this is why FormClosed and the poll error handler check it for null.
    /// </summary>
    System.Windows.Forms.Timer _timer;    
    private IContainer components;
    private PictureBox picQRCode;
    private Label label2;
    private PictureBox pbRefresh;
    private Label label9;
    private Label lblTimer;
    private Label label4;
    private Label label5;
    private Label lblAmount;

    /// <summary>
    /// These four values and brdChar are passed unchanged to every qrdis call.
    /// </summary>
    string brdChar = AppShared.AppString_345;
    string custID = AppShared.AppString_358;
    int Param1 = AppShared.AppInt16_1047;
    int Param2 = AppShared.AppInt16_1051;
    int Param3 = AppShared.AppInt16_1055;
    int Param4 = AppShared.AppInt16_1059;
    string serverIP = AppDomain.CurrentDomain.BaseDirectory + AppShared.AppString_624;
    string CurrentAssembly = AppShared.AppString_669;

    PROP_QRUrls objURLs = new PROP_QRUrls();
    PROP_QRPayment objqrpayment = new PROP_QRPayment();
    /// <summary>
    /// The key used to decrypt both the callback URL and the poll response.
    /// </summary>
    string RandomKey = "";

    /// <summary>
    /// Created with the form rather than in InitTimer, so FormClosed can always stop it.
    /// </summary>
    System.Windows.Forms.Timer ticktimer = new System.Windows.Forms.Timer();
    QrDisplay qrdis = new QrDisplay();

    public frmQRCode(PROP_QRUrls objURLS, string RendomKeyValue, PROP_QRPayment OBJQR)
    {
      objURLs = objURLS;
      objqrpayment = OBJQR;
      RandomKey = RendomKeyValue;
      // Publishes the key to AppShared so other code can read it.
      AppShared.EncQRKey = RandomKey;

      // InitializeComponent must run first because FormFormating walks the controls it creates.
      InitializeComponent();
      FormFormating();

      int flag = 0;
      // flag becomes 1 only on an exact, case-sensitive name match, and the loop stops at that
      // match.
      string[] ports = System.IO.Ports.SerialPort.GetPortNames();
      foreach (string port in ports)
      {
        try
        {
          if (AppShared.QRPort == port)
          {
            flag = 1;
            break;
          }
          else if (flag == 0)
          {
            flag = 0;
          }
        }
        catch
        { }
      }

      if (flag == 0)
      {
        AppShared.QRPort = "";
      }

      if (AppShared.QRPort != "")
      {
        qrdis.showHomeScreen(brdChar, AppShared.QRPort, Param1, ItemId, Param2, Param3, Param4);
      }

    }

    /// <summary>
    /// Load handler. If imageURL, TimeoutSeconds or CallbackURLHit is empty, it shows an error,
    /// sets QRstatus and closes the form without starting the timers. The port block at the end
    /// still runs in both branches.
    /// </summary>
    private void ShowQR(object sender, EventArgs e)
    {
      if (objURLs.imageURL.ToString() == "" || (objURLs.TimeoutSeconds == "" || objURLs.CallbackURLHit == ""))
      {
        ZalviRen.Show(AppShared.AppString_613, AppShared.AppString_076, ZalviRen.MessageIcon.Error);
        AppShared.QRstatus = AppShared.AppInt16_037;
        Close();

      }
      else
      {
        lblAmount.Text = AppShared.AppString_311 + Math.Round(objqrpayment.PNRAmount, AppShared.AppInt16_041).ToString();
        // Qty and counter must be set before InitTimer, because InitTimer computes the polling
        // interval from counter.
        Qty = AppShared.ConvertToInt32(objURLs.TimeoutSeconds);
        counter = AppShared.ConvertToInt32(objURLs.CallbackURLHit);
        InitTimer();

        picQRCode.Height = AppShared.AppInt16_045;
        picQRCode.Width = AppShared.AppInt16_048;

        using (WebClient imgclient = new WebClient())
        {
          // Writes to the same file path that FormClosed and the timeout path overwrite later with
          // the AppString_1131 download.
          imgclient.DownloadFile(new Uri(objURLs.deviceImageURL), Application.StartupPath + AppShared.AppString_811);
        }

        using (WebClient client = new WebClient())
        {
          client.Headers.Add(AppShared.AppString_814, AppShared.AppString_815 + AppShared.CurrentTelsaRioAssembly);
          using (Stream stream = client.OpenRead(objURLs.imageURL.ToString()))
          {
            // Image.FromStream needs its stream for the life of the image, so the image is copied
            // into a new Bitmap and the stream can then be closed.
            using (var img = Image.FromStream(stream)) picQRCode.Image = new Bitmap(img);
          }
        }

        // Shows raw seconds until the first countdown tick replaces the text with the formatted
        // value.
        lblTimer.Text = Qty.ToString();
      }

      if (AppShared.QRPort != "")
      {
        qrdis.showHomeScreen(brdChar, AppShared.QRPort, Param1, ItemId, Param2, Param3, Param4);
      }
    }

    /// <summary>
    /// Wired to pbRefresh's Click event; it ends the session with its own status value.
    /// </summary>
    private void Close_Click(object sender, EventArgs e)
    {
      AppShared.QRstatus = AppShared.AppInt16_061;
      _timer.Stop();
      ticktimer.Stop();
      this.Close();
    }

    /// <summary>
    /// Recurses into each child first, then appends the direct children. The exact-type filter
    /// means subclasses, such as a LinkLabel when asking for Label, are not returned.
    /// </summary>
    public IEnumerable<Control> GetAll(Control control, Type type)
    {
      var controls = control.Controls.Cast<Control>();
      return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                .Concat(controls)
                                .Where(c => c.GetType() == type);
    }

    /// <summary>
    /// Every matched control gets the shared background and font; panels take SearchForeColor where
    /// the other types take PanelFromBackColor.
    /// </summary>
    public void FormFormating()
    {
      this.BackColor = AppShared.SearchBackColor;

      foreach (Control c in GetAll(this, typeof(Label)))
      {
        c.BackColor = AppShared.SearchBackColor;
        c.ForeColor = AppShared.PanelFromBackColor;
        c.Font = new Font(AppShared.AppFont, AppShared.AppFontSize, AppShared.AppFontStyle);
      }

      foreach (Control c in GetAll(this, typeof(Button)))
      {
        c.BackColor = AppShared.SearchBackColor;
        c.ForeColor = AppShared.PanelFromBackColor;

        c.Font = new Font(AppShared.AppFont, AppShared.AppFontSize, AppShared.AppFontStyle);
      }

      foreach (Control c in GetAll(this, typeof(GroupBox)))
      {
        c.BackColor = AppShared.SearchBackColor;
        c.ForeColor = AppShared.PanelFromBackColor;
        c.Font = new Font(AppShared.AppFont, AppShared.AppFontSize, AppShared.AppFontStyle);
      }

      foreach (Control c in GetAll(this, typeof(Panel)))
      {
        c.BackColor = AppShared.SearchBackColor;
        c.ForeColor = AppShared.SearchForeColor;
        c.Font = new Font(AppShared.AppFont, AppShared.AppFontSize, AppShared.AppFontStyle);
      }

      foreach (Control c in GetAll(this, typeof(RadioButton)))
      {
        c.BackColor = AppShared.SearchBackColor;
        c.ForeColor = AppShared.PanelFromBackColor;
        c.Font = new Font(AppShared.AppFont, AppShared.AppFontSize, AppShared.AppFontStyle);
      }

      foreach (Control c in GetAll(this, typeof(CheckBox)))
      {
        c.BackColor = AppShared.SearchBackColor;
        c.ForeColor = AppShared.PanelFromBackColor;
        c.Font = new Font(AppShared.AppFont, AppShared.AppFontSize, AppShared.AppFontStyle);
      }

    }

    public void InitTimer()
    {
      // Each call attaches another Tick handler, so this runs once per Load.
      ticktimer.Tick += new EventHandler(ticktimer_Tick);
      // The interval in milliseconds is counter times AppInt16_277; a product below 1 makes the
      // Interval setter throw.
      ticktimer.Interval = counter * AppShared.AppInt16_277; // In milliseconds
      ticktimer.Start();

      _timer = new System.Windows.Forms.Timer();
      _timer.Tick += new EventHandler(t_Tick);
      _timer.Interval = AppShared.AppInt16_001; // In milliseconds
      _timer.Start();
    }

    /// <summary>
    /// Decrypts the callback URL with RandomKey and POSTs an empty body to it. It then decrypts the
    /// reply first with RandomKey and then with orderID as the key, and parses the result as JSON
    /// into a DataTable.
    /// </summary>
    private void ticktimer_Tick(object sender, EventArgs e)
    {
      try
      {
        string responseString = "";
        string encStr = AppShared.DecryptString(objURLs.callbackURL, RandomKey);

        WebClient objWebClient = new WebClient();
        objWebClient.Headers.Add(AppShared.AppString_814, AppShared.AppString_815 + AppShared.CurrentTelsaRioAssembly);

        responseString = objWebClient.UploadString(encStr, "POST", "");

        string decStrResponse = AppShared.DecryptString(responseString, RandomKey);
        string decStrOrderID = AppShared.DecryptString(decStrResponse, objURLs.orderID);

        // Convert json to datatable
        var dt = AppShared.JsonStringToDataTable(decStrOrderID);
        // Each field is read from a different row index. A status equal to AppInt16_002 is
        // rewritten to AppInt16_004 and closes the form; 0 becomes AppInt16_006 and closes it.
        // AppInt16_005 and any other value leave polling running.
        if (dt.Rows.Count > AppShared.AppInt16_011)
        {
          AppShared.QRstatus = AppShared.ConvertToInt32(dt.Rows[AppShared.AppInt16_001][AppShared.AppString_1051]);
          AppShared.QRorderID = AppShared.SafeString(dt.Rows[AppShared.AppInt16_002][AppShared.AppString_1048]);
          AppShared.QRamount = AppShared.ConvertToDouble(dt.Rows[AppShared.AppInt16_003][AppShared.AppString_1052]);

          AppShared.statusMessage = AppShared.SafeString(dt.Rows[AppShared.AppInt16_004][AppShared.AppString_1054]);
          AppShared.updatePNRURL = AppShared.SafeString(dt.Rows[AppShared.AppInt16_005][AppShared.AppString_1056]);

          if (AppShared.QRstatus == AppShared.AppInt16_002)
          {
            if (AppShared.QRPort != "")
            {
              bool q = qrdis.showSuccessScreen(brdChar, AppShared.QRPort, Param1, ItemId, Param2, Param3, objURLs.orderID.ToString(), objqrpayment.PNRAmount.ToString(), null, Param4);
            }
            AppShared.QRstatus = AppShared.AppInt16_004;
            _timer.Stop();
            ticktimer.Stop();
            this.Close();
          }
          else if (AppShared.QRstatus == AppShared.AppInt16_005)
          {
            AppShared.QRstatus = AppShared.AppInt16_005;
          }
          else if (AppShared.QRstatus == 0)
          {
            AppShared.QRstatus = AppShared.AppInt16_006;
            _timer.Stop();
            ticktimer.Stop();
            this.Close();

          }
        }
      }
      catch (Exception ex)
      {
        // Any failure stops polling and shows the message; polling resumes only while the
        // countdown timer is still running.
        ticktimer.Stop();
        MessageBox.Show(ex.Message);
        if (_timer != null && _timer.Enabled)
        {
          ticktimer.Start();
        }
      }
      
    }
    
    private void t_Tick(object sender, EventArgs e)
    {
      // Because only an exact zero is tested, the decrement must divide the starting Qty for the
      // countdown to end here.
      Qty = Qty - AppShared.AppInt16_236;
      if (Qty == 0)
      {
        AppShared.QRstatus = AppShared.AppInt16_035;
        _timer.Stop();
        ticktimer.Stop();
        ZalviRen.Show(AppShared.AppString_1126, AppShared.AppString_076, ZalviRen.MessageIcon.Warning);
        // Close runs FormClosed right away; the download and home-screen call below run after it.
        this.Close();
        bool s = AppShared.DownloadFile(AppShared.AppString_1131, Application.StartupPath + AppShared.AppString_811);
        if (AppShared.QRPort != "")
        {
          bool aa = qrdis.showHomeScreen(brdChar, AppShared.QRPort, Param1, ItemId, Param2, Param3, Param4);
        }
      }
      // Also runs on the tick that reached zero.
      lblTimer.Text = AppShared.AppString_1109 + MethodM(Qty);
    }

    /// <summary>
    /// Builds a DateTime from the AppInt64_0 binary value, adds secs, and formats it with
    /// AppString_1176.
    /// </summary>
    public string MethodM(int secs)
    {
      DateTime dt = DateTime.FromBinary(AppShared.AppInt64_0);
      return dt.AddSeconds(secs).ToString(AppShared.AppString_1176);
    }

    private void pbRefresh_MouseHover(object sender, EventArgs e)
    {
      // Shows a hand cursor while the pointer is over the close image; MouseLeave restores the
      // default.
      this.Cursor = Cursors.Hand;
    }

    private void pbRefresh_MouseLeave(object sender, EventArgs e)
    {
      this.Cursor = Cursors.Default;
    }

    private void frmQRCode_FormClosed(object sender, FormClosedEventArgs e)
    {
      // _timer is null when ShowQR closed the form before InitTimer ran.
      if (_timer != null)
      {
        _timer.Stop();
      }
      ticktimer.Stop();
      using (WebClient imgclient = new WebClient())
      {
        // Replaces the file that ShowQR saved at this path with the AppString_1131 download.
        imgclient.DownloadFile(new Uri(AppShared.AppString_1131), Application.StartupPath + AppShared.AppString_811);
      }
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQRCode));
      this.picQRCode = new System.Windows.Forms.PictureBox();
      this.label2 = new System.Windows.Forms.Label();
      this.pbRefresh = new System.Windows.Forms.PictureBox();
      this.label9 = new System.Windows.Forms.Label();
      this.lblTimer = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.lblAmount = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.picQRCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbRefresh)).BeginInit();
      this.SuspendLayout();
      //
      // picQRCode
      //
      this.picQRCode.Location = new System.Drawing.Point(26, 25);
      this.picQRCode.Name = "picQRCode";
      this.picQRCode.Size = new System.Drawing.Size(218, 218);
      this.picQRCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
      this.picQRCode.TabIndex = 0;
      this.picQRCode.TabStop = false;
      //
      // label2
      //
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(23, 6);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(94, 17);
      this.label2.TabIndex = 1;
      this.label2.Text = "Mobile Payment";
      //
      // pbRefresh
      //
      this.pbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("pbRefresh.Image")));
      this.pbRefresh.Location = new System.Drawing.Point(379, 416);
      this.pbRefresh.Name = "pbRefresh";
      this.pbRefresh.Size = new System.Drawing.Size(36, 26);
      this.pbRefresh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
      this.pbRefresh.TabIndex = 3;
      this.pbRefresh.TabStop = false;
      this.pbRefresh.Click += new System.EventHandler(this.Close_Click);
      this.pbRefresh.MouseLeave += new System.EventHandler(this.pbRefresh_MouseLeave);
      this.pbRefresh.MouseHover += new System.EventHandler(this.pbRefresh_MouseHover);
      //
      // label9
      //
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(126, 263);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(124, 17);
      this.label9.TabIndex = 15;
      this.label9.Text = "Amount to be Paid-";
      //
      // lblTimer
      //
      this.lblTimer.AutoSize = true;
      this.lblTimer.Location = new System.Drawing.Point(24, 263);
      this.lblTimer.Name = "lblTimer";
      this.lblTimer.Size = new System.Drawing.Size(31, 17);
      this.lblTimer.TabIndex = 16;
      this.lblTimer.Text = "2 Min";
      //
      // label4
      //
      this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label4.Location = new System.Drawing.Point(14, 6);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(236, 244);
      this.label4.TabIndex = 18;
      //
      // label5
      //
      this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label5.Location = new System.Drawing.Point(113, 252);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(137, 76);
      this.label5.TabIndex = 19;
      //
      // lblAmount
      //
      this.lblAmount.AutoSize = true;
      this.lblAmount.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblAmount.Location = new System.Drawing.Point(126, 279);
      this.lblAmount.Name = "lblAmount";
      this.lblAmount.Size = new System.Drawing.Size(65, 17);
      this.lblAmount.TabIndex = 20;
      this.lblAmount.Text = "RS. 123.22";
      //
      // frmQRCode
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(468, 452);
      this.Controls.Add(this.lblAmount);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label9);
      this.Controls.Add(this.lblTimer);
      this.Controls.Add(this.picQRCode);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.pbRefresh);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmQRCode";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "QR Code";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmQRCode_FormClosed);
      this.Load += new System.EventHandler(this.ShowQR);
      ((System.ComponentModel.ISupportInitialize)(this.picQRCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbRefresh)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
