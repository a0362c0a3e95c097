using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    // Designer part of the information window: the grid, the bottom bar with the release-notes
    // link and the close button, and the release-notes panel built over the grid.
    public partial class ITSInformation
    {
        private IContainer componentContainer;
        private DataGridView dgvInformation;
        private Panel caba6d854a914f962709ff0113d21b89d;
        private Panel c7e3800bbb784a536a3a7780a8f1e4275;
        private LinkLabel lkVersionHistory;
        private Button btnClose;

        public ITSInformation()
        {
            InitializeComponent();
            InitializeVersionHistory();
        }

        // The close button (Escape goes here too, ITSInformation_KeyDown).
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.componentContainer = new Container();
            this.dgvInformation = new DataGridView();
            this.caba6d854a914f962709ff0113d21b89d = new Panel();
            this.c7e3800bbb784a536a3a7780a8f1e4275 = new Panel();
            this.lkVersionHistory = new LinkLabel();
            this.btnClose = new Button();
            this.dgvInformation.BackgroundColor = Color.White;
            this.dgvInformation.Location = new Point(12, 12);
            this.dgvInformation.ReadOnly = true;
            this.dgvInformation.RowHeadersVisible = false;
            this.dgvInformation.Size = new Size(640, 360);
            this.caba6d854a914f962709ff0113d21b89d.Location = new Point(12, 380);
            this.caba6d854a914f962709ff0113d21b89d.Size = new Size(640, 36);
            this.caba6d854a914f962709ff0113d21b89d.Controls.Add(this.lkVersionHistory);
            this.caba6d854a914f962709ff0113d21b89d.Controls.Add(this.btnClose);
            this.lkVersionHistory.AutoSize = true;
            this.lkVersionHistory.Location = new Point(4, 10);
            this.lkVersionHistory.Text = "Version history";
            this.lkVersionHistory.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkVersionHistory_LinkClicked);
            this.btnClose.Location = new Point(550, 4);
            this.btnClose.Size = new Size(86, 28);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.c7e3800bbb784a536a3a7780a8f1e4275.Visible = false;
            this.ClientSize = new Size(664, 426);
            this.Controls.Add(this.c7e3800bbb784a536a3a7780a8f1e4275);
            this.Controls.Add(this.dgvInformation);
            this.Controls.Add(this.caba6d854a914f962709ff0113d21b89d);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ITSInformation";
            this.Text = "Information";
            this.KeyDown += new KeyEventHandler(this.ITSInformation_KeyDown);
        }
    }
}
