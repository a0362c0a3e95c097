/*
 * Downloads an update archive over HTTP, unpacks it into the working directory and starts the
 * updated program, showing progress in a borderless splash window. The constructor first asks any
 * running ITSnew process to close its main window. When the form is first shown, a background
 * worker streams the archive into the temp folder and reports percentages to the progress bar. The
 * worker passes its outcome through the okDown flag to the completion handler, which extracts the
 * archive, launches ITSnew.exe and exits. Extraction skips any entry whose path resolves outside
 * the target folder.
 */
namespace Singletons
{
    using ICSharpCode.SharpZipLib;
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    public class UpdaterForm : Form
    {
        private IContainer components = null;
        private BackgroundWorker workerW;
        private PictureBox pictureBox;
        private TextBox textBox;
        private ProgressBar progressBar;
        /// <summary>
        /// Written by the worker on its own thread and read by rsltDown, which runs only after
        /// DoWork has finished, so the handler sees the final value.
        /// </summary>
        private bool okDown;

        public UpdaterForm()
        {
            this.InitializeComponent();
            // Runs before the form is shown, so running copies are asked to close before the
            // download begins.
            this.checkProc();
        }

        /// <summary>
        /// Captured once when the type is initialised; extraction targets this folder, while the
        /// launch path in rsltDown reads the current directory again.
        /// </summary>
        private static string pathMain = Directory.GetCurrentDirectory();
        /// <summary>
        /// The UpdateURL application setting overrides the built-in default; the archive's file
        /// name is taken from the last segment of this URL.
        /// </summary>
        private static string url = System.Configuration.ConfigurationManager.AppSettings["UpdateURL"] ?? "http://203.0.113.10/updateNew/ITSnew.zip";
        private static string toDestDir = @"\ITSnew";
        private static string exeName = @"\ITSnew.exe";

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(UpdaterForm));
            this.workerW = new BackgroundWorker();
            this.pictureBox = new PictureBox();
            this.textBox = new TextBox();
            this.progressBar = new ProgressBar();
            ((ISupportInitialize)this.pictureBox).BeginInit();
            base.SuspendLayout();
            this.workerW.WorkerReportsProgress = true;
            this.workerW.WorkerSupportsCancellation = true;
            this.workerW.DoWork += new DoWorkEventHandler(this.workerW_DoWork);
            this.workerW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.rsltDown);
            this.workerW.ProgressChanged += new ProgressChangedEventHandler(this.workerW_ProgressChanged);
            this.pictureBox.Image = (Image) manager.GetObject("pb_2.Image");
            this.pictureBox.Location = new Point(12, 0x10);
            this.pictureBox.Name = "picBox_2";
            this.pictureBox.Size = new Size(0xf7, 0x35);
            this.pictureBox.TabIndex = 3;
            this.pictureBox.TabStop = false;
            this.textBox.BackColor = Control.DefaultBackColor;
            this.textBox.BorderStyle = BorderStyle.None;
            this.textBox.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.textBox.Location = new Point(0x38, 0x55);
            this.textBox.Multiline = true;
            this.textBox.Name = "tBox_Ver1";
            this.textBox.ReadOnly = true;
            this.textBox.Size = new Size(0x9e, 0x16);
            this.textBox.TabIndex = 5;
            this.textBox.Text = "Downloading";
            this.textBox.TextAlign = HorizontalAlignment.Center;
            this.progressBar.Location = new Point(0, 0x88);
            this.progressBar.Name = "progressBar_1";
            this.progressBar.Size = new Size(0x11b, 0x10);
            this.progressBar.TabIndex = 6;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Control.DefaultBackColor;
            base.ClientSize = new Size(0x11e, 0x98);
            base.ControlBox = false;
            base.Controls.Add(this.pictureBox);
            base.Controls.Add(this.textBox);
            base.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ITSnew";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "New Version";
            base.Shown += new EventHandler(this.UpdaterForm_Shown);
            ((ISupportInitialize)this.pictureBox).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Forces the window to paint before the worker starts, so the splash and progress bar are
        /// visible during the download.
        /// </summary>
        private void UpdaterForm_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            this.Update();
            this.workerW.RunWorkerAsync();
            this.pictureBox.Focus();
        }

        private void checkProc()
        {
            // Strips the leading backslash and the four-character extension: \ITSnew.exe has
            // length 11, so Substring(1, 6) yields ITSnew.
            Process[] arrayOfProcesses = Process.GetProcessesByName(exeName.Substring(1, exeName.Length - 5));
            int length = arrayOfProcesses.Length;
            Process process = new Process();
            for (int n = 0; n < length; n++)
            {
                try
                {
                    // Looked up again by id because a listed process may have exited in the
                    // meantime; that failure is shown and the entry skipped.
                    process = Process.GetProcessById(arrayOfProcesses[n].Id);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                    continue;
                }
                if (string.Equals(process.ProcessName, "ITSnew"))
                {
                    // Only posts a close request to the main window; it neither waits for nor
                    // forces the process to end.
                    process.CloseMainWindow();
                    process.Dispose();
                }
            }
        }

        private void workerW_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string fileName;
                Uri requestUri = new Uri(url);
                string zipFileName = Path.GetFileName(requestUri.ToString());
                // rsltDown rebuilds this same path from the URL to find the archive, so both
                // places must derive the name the same way.
                fileName = Path.GetTempPath() + @"\" + zipFileName;
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create(requestUri);
                // This response is used only for its ContentLength, the total against which
                // progress is measured; the bytes themselves come from the separate WebClient
                // stream.
                HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                long contentLength = response.ContentLength;
                long progress = 0L;
                WebClient client = new WebClient();
                client.Headers.Add("user-agent", "Its Client");
                Stream file = client.OpenRead(requestUri);
                FileStream fStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                int count = 0;
                byte[] buffer = new byte[0x400];
                while ((count = file.Read(buffer, 0, buffer.Length)) > 0)
                {
                    fStream.Write(buffer, 0, count);
                    progress += count;
                    double received = progress;
                    double total = contentLength;
                    // Percentage of bytes received so far, e.g. 524288 of 1048576 gives 50;
                    // ProgressChanged turns it into label text and the bar value on the UI thread.
                    this.workerW.ReportProgress((int) ((received / total) * 100.0));
                    if (received == total)
                    {
                        fStream.Dispose();
                    }
                }
                file.Close();
                this.okDown = true;
            }
            catch (Exception exception)
            {
                // Any failure in the request, the read or the write lands here and leaves okDown
                // false, so the completion handler reports a failed download.
                MessageBox.Show("Download error: " + exception.Message);
                this.okDown = false;
            }
        }

        private void workerW_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.textBox.Text = "Downloading " + e.ProgressPercentage.ToString() + "%";
            this.progressBar.Value = e.ProgressPercentage;
        }

        private void rsltDown(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.okDown)
            {
                try
                {
                    // If the archive is not found here, a generic error is shown and nothing is
                    // launched.
                    string zipPath = Path.GetTempPath() + @"\" + Path.GetFileName(url);
                    if (File.Exists(zipPath))
                    {
                        // ExtractArchive reports failures as an IOException caught below, so the
                        // new executable is started only after a complete unpack.
                        this.ExtractArchive(zipPath, pathMain);
                        Process process = new Process();
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.FileName = Directory.GetCurrentDirectory() + @"\ITSnew.exe";
                        process.Start();
                        Application.Exit();
                    }
                    else
                    {
                        MessageBox.Show("Error");
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
            else
            {
                MessageBox.Show("ERROR: Download failed!!!");
            }
        }

        public void ExtractArchive(string outZip, string outFolder)
        {
            try
            {
                if (!Directory.Exists(outFolder))
                {
                    Directory.CreateDirectory(outFolder);
                }
                FileStream baseInputStream = File.OpenRead(outZip);
                ZipInputStream zipStream = new ZipInputStream(baseInputStream);
                // Each GetNextEntry positions the stream at that entry's data, so zipStream.Read
                // below returns only the current file's bytes.
                ZipEntry entry = zipStream.GetNextEntry();
                while (entry != null)
                {
                    string entryPath = ResolveEntryPath(outFolder, entry.Name);
                    // Entries that would land outside outFolder are skipped without writing
                    // anything.
                    if (entryPath == null)
                    {
                        entry = zipStream.GetNextEntry();
                        continue;
                    }
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(entryPath);
                    }
                    else if (entry.IsFile)
                    {
                        string entryDir = Path.GetDirectoryName(entryPath);
                        if (!Directory.Exists(entryDir))
                        {
                            // An archive need not list parent folders as entries of their own, so
                            // the file's directory is created on demand.
                            Directory.CreateDirectory(entryDir);
                        }
                        FileStream outStream = File.Create(entryPath);
                        byte[] buffer = new byte[0x400];
                        int read;
                        while ((read = zipStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            outStream.Write(buffer, 0, read);
                        }
                        outStream.Close();
                    }
                    entry = zipStream.GetNextEntry();
                }
                zipStream.Close();
                baseInputStream.Close();
            }
            catch (Exception exception)
            {
                // Wraps any failure, including an unreadable archive, so callers see a single
                // IOException type with the original as its inner exception.
                throw new IOException("Extract error: " + exception.Message, exception);
            }
        }

        private static string ResolveEntryPath(string outFolder, string entryName)
        {
            // Appending exactly one separator makes the prefix test match whole folder names: with
            // root C:\App\, a target C:\AppOld\x.dll is rejected even though it starts with
            // C:\App.
            string root = Path.GetFullPath(outFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string target = Path.GetFullPath(Path.Combine(root, entryName));
            // GetFullPath has already resolved relative segments, e.g. entry ..\x.dll under
            // C:\App\ becomes C:\x.dll and returns null; the comparison ignores case.
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? target : null;
        }
    }
}
