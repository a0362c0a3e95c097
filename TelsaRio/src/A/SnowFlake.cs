/*
 * A small picture box shows a snow image, starts at a random point up to one screen width and
 * height either side of the origin, and on each 10 ms timer tick moves 1 pixel right and 2 down,
 * jumping to a new random point once it passes the primary screen's right or bottom edge.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace A{
    class SnowFlake : PictureBox
    {
        static Random random = new Random();
        public SnowFlake()
        {
            InitSettings();
            StartFalling();
        }
    void InitSettings()
        {
            //-- setting position
            this.Location = new Point(random.Next(-Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Width),
               random.Next(-Screen.PrimaryScreen.Bounds.Height, Screen.PrimaryScreen.Bounds.Height));
            this.MinimumSize = new Size(3,3);
            this.Size = new Size(3, 3);
            this.BackColor = Color.Transparent;
            this.Tag = "snow";
            SizeMode = PictureBoxSizeMode.Zoom;
            //--setting image
            this.Image = TelsaRio.Properties.Resources.snow;

        }
        void StartFalling()
        {
            // The first step happens before the timer starts, so the flake has already moved once
            // before any tick.
            this.Location = this.Location + new Size(1, 2);
            Timer fallTimer = new Timer();
            fallTimer.Interval = 10;
            fallTimer.Tick += FallTimer_Tick;
            fallTimer.Start();
        }
        void FallTimer_Tick(object sender, EventArgs e)
        {
            this.Location = this.Location + new Size(1, 2);
            // Raised on every tick so the flake stays above its sibling controls.
            this.BringToFront();
            this.BackColor = Color.Transparent;
            Point position = this.Location;//-- position
            // Only the right and bottom edges are checked, so a flake with negative coordinates
            // drifts in; one placed at (-500, -300) needs 150 ticks to reach y = 0.
            if (position.X > Screen.PrimaryScreen.Bounds.Width || this.Location.Y > Screen.PrimaryScreen.Bounds.Height)
            {//-- set up from the top
                this.Location = new Point(random.Next(-Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Width),
                   random.Next(-Screen.PrimaryScreen.Bounds.Height, Screen.PrimaryScreen.Bounds.Height));
            }
        }
    }
}
