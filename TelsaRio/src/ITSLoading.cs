/*
 * Shows a small loading form while four background workers fill shared data held in ITSDatabase.
 * The load handler starts all four at once. Each worker stores its result in static members of
 * ITSDatabase or calls it for its side effects, rather than returning anything through the event
 * result. Every worker reports to one completion handler, which logs and shows any error and moves
 * a shared counter forward; the form closes itself once that counter reaches a threshold.
 */
namespace TelsaRio
{
    using A;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class ITSLoading : Form
    {
        /// <summary>
        /// Disposed with the form only when it has been set, so the null check covers a form where
        /// no container was created.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Counts worker completions so far; it is read and written only through CheckCompleted,
        /// called from the completion handler on the UI thread.
        /// </summary>
        private int completedCount = 0;
        /// <summary>
        /// Unlike the other three workers, this one is created and wired in InitializeComponent.
        /// </summary>
        private BackgroundWorker loginWorker;
        private BackgroundWorker extraSubRouteWorker = new BackgroundWorker();
        private BackgroundWorker routeTimeWorker = new BackgroundWorker();
        private BackgroundWorker reportsWorker = new BackgroundWorker();
        private Label lblMessage;
        private PictureBox picLoader;
        private Label lblTitle;

        public ITSLoading()
        {
            this.InitializeComponent();
            CodeControlLayout.Place(this);
            // These three workers are created in their field initializers and wired here. The
            // login worker is created and wired in InitializeComponent instead, which must run
            // first.
            this.routeTimeWorker.DoWork += new DoWorkEventHandler(this.RouteTimeWorker_DoWork);
            this.routeTimeWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
            this.extraSubRouteWorker.DoWork += new DoWorkEventHandler(this.ExtraSubRouteWorker_DoWork);
            this.extraSubRouteWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
            this.reportsWorker.DoWork += new DoWorkEventHandler(this.ReportsWorker_DoWork);
            this.reportsWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stores its result in a shared static field rather than in the event result.
        /// </summary>
        private void RouteTimeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread, and the static field is assigned before this worker's
            // completion handler runs.
            ITSDatabase.ds_RTPickUpDrop = ITSDatabase.GenerateRouteTimePickupDrop(AppShared.Company_Id_Session, AppShared.Branch_Id);
        }

        private void ExtraSubRouteWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ITSDatabase.dtExtraSubRoute = ITSDatabase.GET_ExtraSubRoute();
        }

        /// <summary>
        /// BackgroundWorker raises RunWorkerCompleted on the thread that started it, here the UI
        /// thread, so the shared counter is updated without locking and Close runs on the form's
        /// thread.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // CheckCompleted runs before the error is reported, so a failed load still counts
            // toward closing, and the form may already be closing when the message box appears.
            this.CheckCompleted();
            if (e.Error != null)
            {
                // The log gets the full exception text, including the stack trace, while the user
                // sees only the message.
                AppShared.SetErrorLog(e.Error.ToString());
                ZalviRen.Show(e.Error.Message, AppConfig.messageBoxTitle, ZalviRen.MessageIcon.Error);
            }
        }

        private void CheckCompleted()
        {
            // Every worker's completion comes here, so the form closes only once the count reaches
            // this threshold; each earlier completion adds to the count instead. Changing the
            // number of workers started in the load handler means this threshold must change too.
            if (this.completedCount >= c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213694))
            {
                base.Close();
            }
            else
            {
                this.completedCount += c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213698);
            }
        }

        private void ReportsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Both calls run in turn on this worker's thread. If the first one throws, the second
            // is skipped and the exception reaches the completion handler as e.Error.
            ITSDatabase.Reports_Inquiry();
            ITSDatabase.CompanyReport();
        }

        private void ITSLoading_Load(object sender, EventArgs e)
        {
            // The color is set here rather than in InitializeComponent, so it comes from the
            // shared setting when the form loads.
            base.BackColor = AppShared.SearchBackColor;
            // All four loads run at the same time, so none of them may rely on data another one
            // fills in.
            this.loginWorker.RunWorkerAsync();
            this.routeTimeWorker.RunWorkerAsync();
            this.extraSubRouteWorker.RunWorkerAsync();
            this.reportsWorker.RunWorkerAsync();
        }

        private void LoginWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The current-login check runs only when the user's rights disallow multiple logins,
            // but the route times for all are loaded in every case.
            if (!AppShared.UserRightsGA.GA_AllowMultipleLogin)
            {
                DataTable table = ITSDatabase.CurrentLogin_Check();
            }
            ITSDatabase.ITS_GetRouteTimeForALLXML();
        }

        /// <summary>
        /// Builds the title label, the message label and the loader picture, and hooks up the Load
        /// handler. Layout is suspended while the properties are set and resumed at the end, so the
        /// controls are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ITSLoading));
            this.loginWorker = new BackgroundWorker();
            this.lblMessage = new Label();
            this.picLoader = new PictureBox();
            this.lblTitle = new Label();
            ((ISupportInitialize) this.picLoader).BeginInit();
            base.SuspendLayout();
            this.loginWorker.DoWork += new DoWorkEventHandler(this.LoginWorker_DoWork);
            this.loginWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
            this.lblMessage.AutoSize = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213702) != 0;
            this.lblMessage.Font = CodeControlLayout.HiddenFont(c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9606), (float) c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(213706), (FontStyle) c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213710), (GraphicsUnit) c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213714), (byte) c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213718));
            this.lblMessage.ForeColor = Color.Yellow;
            this.lblMessage.Location = new Point(c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213722), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213726));
            this.lblMessage.Name = c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(11453);
            this.lblMessage.Size = new Size(c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213730), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213734));
            this.lblMessage.TabIndex = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213738);
            this.lblMessage.Text = c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(316877);
            this.lblMessage.TextAlign = CodeControlLayout.HiddenEnum<ContentAlignment>(c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213742));
            this.picLoader.Image = (Image) c180f811748d2a43e4970676aff6885db.bus_loader;
            this.picLoader.Location = new Point(c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213746), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213750));
            this.picLoader.Name = c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16064);
            this.picLoader.Size = new Size(c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213754), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213758));
            this.picLoader.SizeMode = (PictureBoxSizeMode) c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213762);
            this.picLoader.TabIndex = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213766);
            this.picLoader.TabStop = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213770) != 0;
            this.lblTitle.AutoSize = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213774) != 0;
            this.lblTitle.Font = CodeControlLayout.HiddenFont(c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9606), (float) c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(213778), (FontStyle) c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213782), (GraphicsUnit) c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213786), (byte) c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213790));
            this.lblTitle.ForeColor = Color.FromArgb(c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213794), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213798), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213802));
            this.lblTitle.Location = new Point(c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213806), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213810));
            this.lblTitle.Name = c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(12499);
            this.lblTitle.Size = new Size(c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213814), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213818));
            this.lblTitle.TabIndex = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213822);
            this.lblTitle.Text = c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(34218);
            this.lblTitle.TextAlign = CodeControlLayout.HiddenEnum<ContentAlignment>(c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213826));
            base.AutoScaleDimensions = new SizeF((float) c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(213830), (float) c4c472a5c518edaee2572c5a977de17ac.c488e0821e18748db65f2bf9618dc73e4(213834));
            base.AutoScaleMode = (AutoScaleMode) c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213838);
            base.ClientSize = new Size(c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213842), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213846));
            base.Controls.Add(this.lblTitle);
            base.Controls.Add(this.lblMessage);
            base.Controls.Add(this.picLoader);
            base.FormBorderStyle = (FormBorderStyle) c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213850);
            base.Icon = (Icon) resources.GetObject(c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9094));
            base.Name = c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(316938);
            base.StartPosition = (FormStartPosition) c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213854);
            this.Text = c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(157073);
            base.Load += new EventHandler(this.ITSLoading_Load);
            ((ISupportInitialize) this.picLoader).EndInit();
            base.ResumeLayout(c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(213858) != 0);
            base.PerformLayout();
        }
    }
}
