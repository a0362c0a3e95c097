/*
 * Downloads the 32- and 64-bit Crystal Report runtime installers into a previews folder under the
 * application base directory, then runs a downloaded installer through cmd.exe. When the form
 * loads, it sizes both remote files with HEAD requests and, if either local file is missing,
 * starts two concurrent WebClient downloads. Progress and completion handlers share the progress
 * bar, the status label and the completed-download counter, and they close the form once the
 * counter reaches _totalDownloads. The install path checks for administrator membership and either
 * relaunches this executable elevated or runs the installer directly, then reports success or
 * failure from the process exit code.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace TelsaRio
{
    public class FileDownloader : Form
    {
        #region Fields

        /// <summary>
        /// Counts only the downloads that finished without error; the completion handler compares
        /// it with _totalDownloads to decide when to close the form.
        /// </summary>
        int _completedDownloads = 0;
        /// <summary>
        /// Holds the sum of the HEAD-reported sizes of both runtimes; any size that cannot be read
        /// adds 0.
        /// </summary>
        long _TotalBytes = 0L;
        long _downloadedBytes = 0L;
        /// <summary>
        /// Set to 2 because the load handler starts one download per runtime; the form closes on
        /// its own only after this many downloads succeed.
        /// </summary>
        int _totalDownloads = 2;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.PictureBox slogan;
		private System.Windows.Forms.Label lblStatus;

        public FileDownloader()
        {
            this.InitializeComponent();

            // This must follow InitializeComponent, which sets the designer title that this line
            // replaces.
            this.Text = AppShared.FileDownloader;

        }//FileDownloader // FileDownloader	constructors 

        #endregion

        #region Event Handlers

        /// <summary>The File_Download_Form	Load event is used to</summary>
        /// <Method>Load event of the File_Download_Form</Method>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private  void FileDownloader_Load(object sender, EventArgs e)
        {
			// SAVE THE CRYSTAL REPORT .DOWNLOAD FILES IN A FOLDER UNDER THE CURRENT 
			// EXECUTION FOLDER BECAUSE THE REPORT VIEWER WONT FIND THE REPORT. THIS IS A LIMITATION OF THE 
			// REPORT VIEWER. WE CANT PROVIDE CUSTOM LOCATION TO THE REPORT VIEWER.
			string appFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppShared.PREVIEWS);
			// If the directory doesn't exist, create it.
			if (!Directory.Exists(appFolder))
			{
				// CreateDirectory also creates any missing parent folders along the path.
				DirectoryInfo di = Directory.CreateDirectory(appFolder);
			}
			// Combine the folder with the filename.
			string previewPath64 = Path.Combine(appFolder, AppShared.DownloadCR64);
			string previewPath32 = Path.Combine(appFolder, AppShared.DownloadCR32);

			lblStatus.Text = "start download";
			// CHECK TO SEE IF WE NEED TO DOWNLOAD THE RUNTIME ALREADY EXISTS
			if (!File.Exists(previewPath64) || !File.Exists(previewPath32))
			{
				// The total is reset before summing, so a second load does not add to an earlier
				// total.
				_TotalBytes = 0;
				// For example, if the 64-bit HEAD request reports 100 bytes and the 32-bit one
				// throws a WebException, the total is 100 + 0 = 100.
				_TotalBytes += GetFileSize(AppShared.CR64);
				_TotalBytes += GetFileSize(AppShared.CR32);
				// DOWNLOAD BOTH RUNTIMES ASYNCHRONOUSLY
				DownloadFileAsync(AppShared.CR64, previewPath64);
				// Each call returns at once, so both transfers run at the same time on separate
				// WebClient instances.
				DownloadFileAsync(AppShared.CR32, previewPath32);
			}
			else
			{
				MessageBox.Show("Both versions of the Crystal Report Runtime file (32 and 64 bit) exist. Exiting.");
				// Closing inside Load ends the form before it is ever used for a download.
				this.Close();
			}
		}

		private void DownloadFileAsync(string URL, string filePath)
		{
			bool fileExists = false;
			// If the server check fails, no client is created, so this download never reaches the
			// completion counter.
			if (AppShared.FileExistsOnServer(URL))
			{
				fileExists = true;
			}

			if (fileExists)
			{

				// DOWNLOAD THE RUNTIME FILE
				WebClient x64Client = new WebClient();
				// WebClient raises these events through the synchronization context of the thread
				// that started the download, so the handlers run on the UI thread and can update
				// controls.
				x64Client.DownloadProgressChanged += Downloader_DownloadProgressChanged;
				x64Client.DownloadFileCompleted += Downloader_DownloadFileCompleted;

				try
				{
					// The catch covers only errors thrown while the download starts, such as a
					// malformed URI; transfer errors arrive later in e.Error of the completion
					// handler.
					x64Client.DownloadFileAsync(new Uri(URL), filePath);

				}
				catch (Exception ex)
				{
					DialogResult dl_result64 = MessageBox.Show("Download error: " + ex.Message);


				}

			}
			else
			{
				DialogResult dr = MessageBox.Show("Both Crystal Report files (32 and 64 bit) do not exist on the server. Please check your URL and network connections and try again");


			}//if file exists

		}//DownloadFileAsync(string URL, string filePath)

		long GetFileSize(string URL)
		{
			WebRequest FTPRequest;
			// WebRequest.Create throws for an unsupported scheme or a bad URI, and the catch below
			// does not handle those exceptions.
			FTPRequest = WebRequest.Create(URL);
			FTPRequest.Method = "HEAD";

			try
			{
				using (WebResponse response = FTPRequest.GetResponse())
				{
					// A HEAD response carries headers only; ContentLength is -1 when the server
					// sends no length.
					return response.ContentLength;
				}
			}
			catch (WebException)
			{
				return 0L;
			}

		}//GetFileSize(string URL)

        #endregion

        #region Methods

        /// <summary>The downloadCrystalReportRuntime is used to</summary>
        /// <param name="downloadURL">The downloadURL<see cref="string"/></param>
        private void downloadCrystalReportRuntime(string downloadURL) {

            // Both installer paths are built from the given folder, so the method looks for both
            // runtimes in the same place.
            string previewPath = Path.Combine(downloadURL, AppShared.DownloadCR64);
            string previewPath32 = Path.Combine(downloadURL, AppShared.DownloadCR32);
            // A process that is not an administrator first starts an elevated copy of itself; an
            // administrator runs the installer directly. Either way, the steps below then install
            // whichever file exists.
            if (!checkIfAdministrator()) {
                displayInstallerProcess(previewPath);
            } else {
                installNotAsAdministrator(previewPath);
            }
            // The 64-bit installer takes priority; the 32-bit one is used only when the 64-bit
            // file is absent.
            if (File.Exists(previewPath)) {
                lblStatus.Text = "using 64 bit runtime";
                downloadAndInstall(previewPath);
            } else {
                if (File.Exists(previewPath32)) {
                    lblStatus.Text = "using 32 bit runtime";
                    downloadAndInstall(previewPath32);

                }//if 32 bit runtime exists
            }//if 64 bit installer exists
        }//downloadCrystalReportRuntime for file downloader. private void downloadCrystalReportRuntime(string downloadURL)

        /// <summary>The downloadAndInstall is used to</summary>
        /// <param name="_localPath">The _localPath<see cref="string"/></param>
        private void downloadAndInstall(string _localPath)
        {
			try
			{
				if (!File.Exists(_localPath))
				{
					MessageBox.Show("no download file");
					
				}
				else
				{
					Process cmdProc = new Process();
					cmdProc.StartInfo.FileName = "cmd.exe";
					// The installer path is quoted so that spaces in the folder name survive
					// cmd.exe parsing, and the install parameters follow it.
					string command = "/c \"" + _localPath + "\" " +
									AppShared.DownloadCR_64_InstallParms + "\"";

					cmdProc.StartInfo.Arguments = command;
					cmdProc.StartInfo.Verb = "runas";
					cmdProc.StartInfo.CreateNoWindow = false;
					cmdProc.StartInfo.UseShellExecute = false;
					// Output must be redirected for BeginOutputReadLine to work, and OutputHandler
					// then receives each line on a background thread.
					cmdProc.StartInfo.RedirectStandardOutput = true;

					//Print the result of the process
					cmdProc.OutputDataReceived += OutputHandler;
					cmdProc.Start();
					cmdProc.BeginOutputReadLine();
					// This call blocks the UI thread until the installer exits and the redirected
					// output has ended.
					cmdProc.WaitForExit();

					if (cmdProc.ExitCode == 0)
					{
						lblStatus.Text = "Crystal Runtime Installation Executed";
						MessageBox.Show("Crystal Runtime Installation Executed, Please Follow Install Instructions (if any)");
					}
					else
					{
						lblStatus.Text = "Crystal Runtime Installation Failed";
						DialogResult dr = MessageBox.Show("Crystal Runtime Installation Failed, Error code: " + cmdProc.ExitCode);

					}

					// The form closes after both success and failure codes; it stays open only if
					// an exception is thrown.
					this.Close();
				}
			}
			catch (Exception err)
			{
				DialogResult dr = MessageBox.Show("Crystal Runtime Installation Failed: " + err.Message);

			}
		   }//downloadAndInstall(string _localPath)

        /// <summary>The displayInstallerProcess is used to</summary>
        /// <param name="_localPath">The _localPath<see cref="string"/></param>
        private void displayInstallerProcess(string _localPath) {
            try {
                ProcessStartInfo psi = new ProcessStartInfo();
                // The executable is relaunched with the argument "restart"; the "runas" verb with
                // shell execute asks Windows for elevation, and declining that prompt throws an
                // exception that the catch below reports.
                psi.FileName = Application.ExecutablePath;
                psi.Arguments = "restart";
                psi.Verb = "runas";
                psi.UseShellExecute = true;
                var p = System.Diagnostics.Process.Start(psi);
                // This runs the installer from the current process without waiting for the
                // elevated copy.
                installNotAsAdministrator(_localPath);
            } catch (Exception ex) {
                DialogResult dr = MessageBox.Show("Executable of App Path: " + ex.Message);

            }
        }//displayInstallerProcess

        /// <summary>The checkIfAdministrator is used to</summary>
        /// <returns>The <see cref="bool"/></returns>
        private bool checkIfAdministrator() {
            // Under UAC, a filtered administrator token reports false here until the process is
            // elevated.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }//checkIfAdministrator

        /// <summary>The installNotAsAdministrator is used to</summary>
        /// <param name="_localPath">The _localPath<see cref="string"/></param>
        private void installNotAsAdministrator(string _localPath) {
            try {
                Process cmdProc = new Process();
                cmdProc.StartInfo.FileName = "cmd.exe";
                cmdProc.StartInfo.Arguments = "/c \"" + _localPath +
                    "\" " + AppShared.DownloadCR_64_InstallParms + "\"";
                // Shell execute must be off for the output and error streams to be redirected.
                cmdProc.StartInfo.UseShellExecute = false;
                cmdProc.StartInfo.RedirectStandardOutput = true;
                cmdProc.StartInfo.RedirectStandardError = true;
                cmdProc.Start();
                // This call blocks until the installer process exits, so the label updates only
                // after installation ends.
                cmdProc.WaitForExit();
                if (cmdProc.ExitCode == 0) {
                    lblStatus.Text = "Crystal Runtime Installation Executed";
                    DialogResult dr = MessageBox.Show("Crystal Runtime Installation Executed, Please Follow Install Instructions (if any)");

                } else {
                    lblStatus.Text = "Crystal Runtime Installation Failed";
                    DialogResult dr = MessageBox.Show("Crystal Runtime Installation Failed, Error code: " + cmdProc.ExitCode);

                }//installation result
            } catch (Exception ex) {
                DialogResult dr = MessageBox.Show("Installation Failed: " + ex.Message);

            }
        }//installNotAsAdministrator

        #endregion

        #region Events

        /// <summary>
        /// Releases the designer's component container along with the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileDownloader));
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.slogan = new System.Windows.Forms.PictureBox();
			this.lblStatus = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.slogan)).BeginInit();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.BackColor = System.Drawing.Color.Blue;
			this.progressBar1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.progressBar1.Location = new System.Drawing.Point(397, 343);
			this.progressBar1.Margin = new System.Windows.Forms.Padding(4);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(259, 57);
			this.progressBar1.Step = 1;
			this.progressBar1.TabIndex = 0;
			// 
			// slogan
			// 
			this.slogan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.slogan.Dock = System.Windows.Forms.DockStyle.Top;
			this.slogan.Image = global::TelsaRio.Properties.Resources.slogan;
			this.slogan.Location = new System.Drawing.Point(0, 0);
			this.slogan.Margin = new System.Windows.Forms.Padding(4);
			this.slogan.Name = "slogan";
			this.slogan.Size = new System.Drawing.Size(1051, 307);
			this.slogan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.slogan.TabIndex = 1;
			this.slogan.TabStop = false;
			// 
			// lblStatus
			// 
			this.lblStatus.BackColor = System.Drawing.Color.Transparent;
			this.lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblStatus.Font = new System.Drawing.Font("Levenim MT", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.ForeColor = System.Drawing.Color.Red;
			this.lblStatus.Location = new System.Drawing.Point(397, 409);
			this.lblStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(259, 26);
			this.lblStatus.TabIndex = 2;
			this.lblStatus.Text = "label1";
			// 
			// FileDownloader
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(0)))), ((int)(((byte)(122)))));
			this.ClientSize = new System.Drawing.Size(1051, 434);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.slogan);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FileDownloader";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FileDownloader";
			this.Load += new System.EventHandler(this.FileDownloader_Load);
			((System.ComponentModel.ISupportInitialize)(this.slogan)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>The Downloader_DownloadProgressChanged is used to</summary>
		/// <param name="sender">The sender<see cref="object"/></param>
		/// <param name="e">The e<see cref="DownloadProgressChangedEventArgs"/></param>
		private void Downloader_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			// The value is computed per client, so with two downloads the bar shows whichever one
			// reported last; for example, 512 of 2048 bytes gives 0.25 × 100 = 25.
			int percentCompleted = (int)(((double)e.BytesReceived / e.TotalBytesToReceive) * 100);
			// The value is clamped because ProgressBar.Value throws outside its 0–100 range; an
			// unknown total of -1 would otherwise produce a negative percentage.
			progressBar1.Value = Math.Max(0, Math.Min(percentCompleted, 100));
			lblStatus.Text = ($"Downloading File - {percentCompleted}% completed");
		}

		/// <summary>The Downloader_DownloadFileCompleted is used to</summary>
		/// <param name="sender">The sender<see cref="object"/></param>
		/// <param name="e">The e<see cref="AsyncCompletedEventArgs"/></param>
		private void Downloader_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// A failed download returns before it is counted, so the counter cannot reach the
			// total and the form stays open.
			if (e.Error != null)
			{
				DialogResult dl_result = MessageBox.Show("Download error: " + e.Error.Message);

				return;
			}
			_completedDownloads += 1;

			// For example, the first success sets the counter to 1 and the second sets it to 2,
			// which equals _totalDownloads and closes the form.
			if (_completedDownloads == _totalDownloads)
			{
				lblStatus.Text = "Download Completed";
				this.Close();
			}
		}

        //
        // allows the downloaded batch file to print out the contents to the console
        //
        private static void OutputHandler(object sendingProcess,
                    DataReceivedEventArgs outLine) {
            // Print the process output.
            if (outLine.Data != null) {
                // Data is null when the output stream closes, which is why the check above skips
                // it.
                System.Console.WriteLine(outLine.Data);
            }
        }


        #endregion

    }//FileDownloader class
}
