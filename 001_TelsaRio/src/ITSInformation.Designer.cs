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
        private IContainer c07526ae4f4ed817167a84f1216e2b29c;
        private DataGridView cf0c8ca12f32f39926a45f0ba0790e9fc;
        private Panel caba6d854a914f962709ff0113d21b89d;
        private Panel c7e3800bbb784a536a3a7780a8f1e4275;
        private LinkLabel lkVersionHistory;
        private Button c06e96b4f0aec1c438943d85fc4224853;

        public ITSInformation()
        {
            InitializeComponent();
            InitializeVersionHistory();
        }

        // The close button (Escape goes here too, ITSInformation_KeyDown).
        private void cee4185a7e91b7b43e5bde15a0e6df4ec(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.c07526ae4f4ed817167a84f1216e2b29c = new Container();
            this.cf0c8ca12f32f39926a45f0ba0790e9fc = new DataGridView();
            this.caba6d854a914f962709ff0113d21b89d = new Panel();
            this.c7e3800bbb784a536a3a7780a8f1e4275 = new Panel();
            this.lkVersionHistory = new LinkLabel();
            this.c06e96b4f0aec1c438943d85fc4224853 = new Button();
            this.cf0c8ca12f32f39926a45f0ba0790e9fc.BackgroundColor = Color.White;
            this.cf0c8ca12f32f39926a45f0ba0790e9fc.Location = new Point(12, 12);
            this.cf0c8ca12f32f39926a45f0ba0790e9fc.ReadOnly = true;
            this.cf0c8ca12f32f39926a45f0ba0790e9fc.RowHeadersVisible = false;
            this.cf0c8ca12f32f39926a45f0ba0790e9fc.Size = new Size(640, 360);
            this.caba6d854a914f962709ff0113d21b89d.Location = new Point(12, 380);
            this.caba6d854a914f962709ff0113d21b89d.Size = new Size(640, 36);
            this.caba6d854a914f962709ff0113d21b89d.Controls.Add(this.lkVersionHistory);
            this.caba6d854a914f962709ff0113d21b89d.Controls.Add(this.c06e96b4f0aec1c438943d85fc4224853);
            this.lkVersionHistory.AutoSize = true;
            this.lkVersionHistory.Location = new Point(4, 10);
            this.lkVersionHistory.Text = "Version history";
            this.lkVersionHistory.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkVersionHistory_LinkClicked);
            this.c06e96b4f0aec1c438943d85fc4224853.Location = new Point(550, 4);
            this.c06e96b4f0aec1c438943d85fc4224853.Size = new Size(86, 28);
            this.c06e96b4f0aec1c438943d85fc4224853.Text = "Close";
            this.c06e96b4f0aec1c438943d85fc4224853.Click += new EventHandler(this.cee4185a7e91b7b43e5bde15a0e6df4ec);
            this.c7e3800bbb784a536a3a7780a8f1e4275.Visible = false;
            this.ClientSize = new Size(664, 426);
            this.Controls.Add(this.c7e3800bbb784a536a3a7780a8f1e4275);
            this.Controls.Add(this.cf0c8ca12f32f39926a45f0ba0790e9fc);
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
