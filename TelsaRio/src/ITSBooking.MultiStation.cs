/*
 * Runs the booking form's multi-station lookup, an after-city-time booking alert, and links to an
 * approval web page. btn_Duration_Click copies route and journey fields from
 * c2b74b71f18f61206f2ef0788f969e3d7 into a dbParameters object. It fetches rows through
 * ITSDatabase and shows them in grid ca1213729735173a1598399e4a45dc461 inside container
 * ccbf0c49f46c1b4c18accf55baa8f17cc. InvokeMethod loops forever, calling GetBookingAfterCitytime
 * once a minute; when rows come back, a timer starts whose OnTimedEvent recolours
 * afterCityTimeLink, and clicking the link stops the flashing and shows the stored
 * dtBookingAfterCitytime. The approval link and checkbox open a URL built from encrypted,
 * URL-encoded session values.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;

using TelsaRio.Class.Properties;
using System.Web;
using Newtonsoft.Json;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {        

        #region Control Events 

        private void btn_Duration_Click(object sender, EventArgs e)
        {
            // The booking company comes from the session, while the operating company and every
            // journey field come from c2b74b71f18f61206f2ef0788f969e3d7; the start date is sent as
            // text in month/day/four-digit-year order.
            dbParameters dbParaObj = new dbParameters();

            dbParaObj.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
            dbParaObj.CM_CompanyID = c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID;
            dbParaObj.JM_JourneyFrom = c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID;
            dbParaObj.JM_JourneyTo = c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID;
            dbParaObj.JM_JourneyStartDate = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate.ToString("MM/dd/yyyy");
            dbParaObj.JM_JourneyStartTime = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartTime;
            dbParaObj.RM_RouteID = c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID;
            dbParaObj.RT_RouteTimeID = c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID;
            dbParaObj.BAM_ArrangementID = c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID;
            dbParaObj.PSI_IsSameDay = c2b74b71f18f61206f2ef0788f969e3d7.PSI_IsSameDay;            

            DataTable dt = ITSDatabase.FetchMultiStation(dbParaObj); 

            // An empty result skips the grid and shows an information message instead, so the grid
            // keeps whatever it was bound to before.
            if (dt.Rows.Count > 0)
            {

                // Any exception while binding or styling is caught and its message shown, leaving
                // the panel in whatever partial state it had reached; a column name missing from
                // the result makes Columns[...] return null and throw here.
                try
                {
                    ca1213729735173a1598399e4a45dc461.DataSource = dt;
                    ca1213729735173a1598399e4a45dc461.Refresh();

                    ccbf0c49f46c1b4c18accf55baa8f17cc.Text = "Multiple Station Booking by User: " + AppShared.Branch_UserName;
                    ccbf0c49f46c1b4c18accf55baa8f17cc.Size = new Size(500, 370);
                    ccbf0c49f46c1b4c18accf55baa8f17cc.Location = new Point(15, 80);
                    ca1213729735173a1598399e4a45dc461.Location = new Point(15, 92);
                    ca1213729735173a1598399e4a45dc461.Size = new Size(468, 260);

                    ccbf0c49f46c1b4c18accf55baa8f17cc.Visible = true;

                    ca1213729735173a1598399e4a45dc461.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                    ca1213729735173a1598399e4a45dc461.ColumnHeadersDefaultCellStyle.ForeColor = c50a6dbe525eb24825892fe9ac195813e.ForeColor;
                    ca1213729735173a1598399e4a45dc461.DefaultCellStyle.BackColor = Color.White;
                    ca1213729735173a1598399e4a45dc461.DefaultCellStyle.ForeColor = Color.Black;
                    ca1213729735173a1598399e4a45dc461.DefaultCellStyle.SelectionBackColor = Color.DimGray;
                    ca1213729735173a1598399e4a45dc461.DefaultCellStyle.SelectionForeColor = Color.White;
                    ca1213729735173a1598399e4a45dc461.BackgroundColor = AppShared.SearchBackColor;
                    ca1213729735173a1598399e4a45dc461.ColumnHeadersHeight = 30;

                    ca1213729735173a1598399e4a45dc461.RowHeadersVisible = false;
                    // These names must match the columns returned by FetchMultiStation;
                    // JM_BookedCount is fetched and sized but then hidden.
                    ca1213729735173a1598399e4a45dc461.Columns["RM_RouteID"].Width = 50;
                    ca1213729735173a1598399e4a45dc461.Columns["RTM_CityName"].Width = 200;
                    ca1213729735173a1598399e4a45dc461.Columns["JM_BookedCount"].Width = 50;
                    ca1213729735173a1598399e4a45dc461.Columns["BPM_TimeCount"].Width = 80;
                    ca1213729735173a1598399e4a45dc461.Columns["RM_RouteID"].HeaderText = "Route ID";
                    ca1213729735173a1598399e4a45dc461.Columns["RTM_CityName"].HeaderText = "Destination";
                    ca1213729735173a1598399e4a45dc461.Columns["JM_BookedCount"].Visible = false;
                    ca1213729735173a1598399e4a45dc461.Columns["BPM_TimeCount"].HeaderText = "Time";                   

                    // BringToFront keeps the panel above overlapping controls, and the container's
                    // bold 12-point font also reaches the grid unless the grid sets its own, since
                    // Windows Forms fonts are ambient.
                    ccbf0c49f46c1b4c18accf55baa8f17cc.BringToFront();
                    ccbf0c49f46c1b4c18accf55baa8f17cc.Font = new Font("Arial", 12, FontStyle.Bold);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                } 
            }
            else
            {
                ZalviRen.Show("Error: sorry, there is no record found for this search criteria.", "Information()", ZalviRen.MessageIcon.Information);
            }
        }

        /// <summary>
        /// Hovering paints the row white with black text and the default cursor, while
        /// CellMouseLeave restores dark grey with white text and the hand cursor, so the row under
        /// the mouse stands out. The empty catch swallows the error raised for header cells, whose
        /// RowIndex is -1.
        /// </summary>
        private void dgvMultiStation_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DefaultCellStyle.Font = new System.Drawing.Font("Arial", 12, FontStyle.Regular);
                // Rows[e.RowIndex].DataGridView is the grid itself, so this sets the cursor for
                // the whole grid, not only the row.
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DataGridView.Cursor = Cursors.Default;
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.White;
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = Color.Black;
            }
            catch
            { }
        }

        private void dgvMultiStation_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DefaultCellStyle.Font = new System.Drawing.Font("Arial", 12, FontStyle.Regular);
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DataGridView.Cursor = Cursors.Hand;
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.DimGray;
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.White;
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.DimGray;
                ca1213729735173a1598399e4a45dc461.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = Color.White;
            }
            catch
            { }
        }

        /// <summary>
        /// Each time focus leaves the panel, it hides c449262ea41d9bd30afa5596f8e82f807, moves
        /// focus to cmb_RouteTimeCount and opens a new non-modal frmHoldLog for
        /// c2b74b71f18f61206f2ef0788f969e3d7.
        /// </summary>
        private void pnlMultiStation_Leave(object sender, EventArgs e)
        {
            c449262ea41d9bd30afa5596f8e82f807.Visible = false;

            bool btn_DurationFocus = cmb_RouteTimeCount.Focus();

            frmHoldLog f = new frmHoldLog(this.c2b74b71f18f61206f2ef0788f969e3d7);
            f.Show();
        }

        #endregion                

        //-- For Count Auto booking after city time
        public void InvokeMethod()
        {
            // The loop has no exit, so the calling thread never returns. The first check runs at
            // once, and each later one starts 60,000 ms after the previous check finished, so the
            // real period is one minute plus the query time.
            while (true)
            {
                GetBookingAfterCitytime();
                System.Threading.Thread.Sleep(60 * 1000);
            }
        }

        public void GetBookingAfterCitytime()
        {
            // Filters by session company, branch and user plus the current route, route time and
            // from/to cities; the result goes into the field dtBookingAfterCitytime so the link
            // click can show it later.
            dbParameters dbParaObj = new dbParameters();

            dbParaObj.CM_CompanyID = AppShared.Company_Id_Session;
            dbParaObj.RM_RouteID = c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID;
            dbParaObj.RT_RouteTimeID = c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID;
            dbParaObj.JM_JourneyFrom = c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID;
            dbParaObj.JM_JourneyTo = c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID;
            dbParaObj.BM_BranchID = AppShared.Branch_Id;
            dbParaObj.UM_UserID = AppShared.Branch_User_Id;

            dtBookingAfterCitytime = ITSDatabase.FetchBookingAfterCitytime(dbParaObj);

            if (dtBookingAfterCitytime.Rows.Count > 0)
            {
                // Invoke runs this block on the UI thread and waits for it, which lets the method
                // be called from the looping thread. Because ShowDialog inside it blocks until the
                // dialog closes, the loop also pauses until then.
                this.Invoke((MethodInvoker)delegate
                {
                afterCityTimeFlashTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
                // The timer fires every 5,000 ms, and the link is first reset to the form's colour
                // so the flashing starts from the normal look.
                afterCityTimeFlashTimer.Interval = 5000;
                afterCityTimeFlashTimer.Enabled = true;

                afterCityTimeLink.BackColor = this.BackColor;
                Application.DoEvents();

                // The dialog opens only when AppShared.ShowOne is 0; otherwise the flashing link
                // is the only sign of new rows.
                if (AppShared.ShowOne == 0)
                {
                    frmBookingAfterCitytime f = new frmBookingAfterCitytime(dtBookingAfterCitytime);
                    DialogResult diagResult = f.ShowDialog();
                }
                });
            }
        }


        /// <summary>
        /// Each channel is drawn from 50 to 254, because Next's upper bound is exclusive, which
        /// keeps the colour away from near-black; for example 120, 200, 60 gives a green shade.
        /// </summary>
        private void OnTimedEvent(object sender, System.Timers.ElapsedEventArgs e)
        {
            Random random = new Random();
            int randomNumber = random.Next(50, 255);
            int randomNumber2 = random.Next(50, 255);
            int randomNumber3 = random.Next(50, 255);
            afterCityTimeLink.BackColor = Color.FromArgb(randomNumber, randomNumber2, randomNumber3);
        }


        /// <summary>
        /// Stops the flashing, restores the form colour and shows the rows from the latest query
        /// non-modally; DoEvents lets the colour repaint before the new form appears.
        /// </summary>
        private void lnkBookingAfterCitytime_Click(object sender, EventArgs e)
        {
            afterCityTimeFlashTimer.Enabled = false;
            afterCityTimeLink.BackColor = this.BackColor;
            Application.DoEvents();

            frmBookingAfterCitytime f = new frmBookingAfterCitytime(dtBookingAfterCitytime);
            f.Show();
        }

        private void lnkBookingAfterCitytime_MouseEnter(object sender, EventArgs e)
        {
            // The hand cursor is set on the whole form, not only the link, and MouseLeave restores
            // the default.
            this.Cursor = Cursors.Hand;

            btn_ToolTip.ToolTipTitle = "How To Deal With After City Time Booking";
            btn_ToolTip.SetToolTip(afterCityTimeLink, "How To deal with Passenger, If he/she call booking after Coach departure time from a city");
        }

        private void lnkBookingAfterCitytime_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the approval page, then hides c449262ea41d9bd30afa5596f8e82f807, the same control
        /// pnlMultiStation_Leave hides.
        /// </summary>
        private void lnkBookingRouteHold_Click(object sender, EventArgs e)
        {
            RedirectToApprovalFeature();
            c449262ea41d9bd30afa5596f8e82f807.Visible = false;
        }

        private void chkAutoApproval_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;            

            btn_ToolTip.ToolTipTitle = "How To Deal With After City Time Booking";
            // The tooltip is attached to sender, so this handler works for whichever control
            // raises it.
            btn_ToolTip.SetToolTip((Control)sender, "How To deal with Passenger, If he/she call booking after Coach departure time from a city");

        }

        private void chkAutoApproval_Click(object sender, EventArgs e)
        {
            RedirectToApprovalFeature();
            c449262ea41d9bd30afa5596f8e82f807.Visible = false;
        }  
        
        private void chkAutoApproval_MouseLeave(object sender, EventArgs e)
        {
             btn_ToolTip.ToolTipTitle = "How To Deal With After City Time Booking";
             btn_ToolTip.SetToolTip((Control)sender, "How To deal with Passenger, If he/she call booking after Coach departure time from a city");
        }

        /// <summary>
        /// User name, password and branch code are each encrypted with AppShared.EncryptString and
        /// then URL-encoded, so reserved characters in the encrypted text survive inside the
        /// address.
        /// </summary>
        public void RedirectToApprovalFeature()
        {
            string UserName = AppShared.EncryptString(AppShared.CurrentUserName, AppShared.SecretKey);
            string Password = AppShared.EncryptString(AppShared.CurrentUserPassword, AppShared.SecretKey);
            string BranchCode = AppShared.EncryptString(AppShared.Branch_Code, AppShared.SecretKey);

            UserName = HttpUtility.UrlEncode(UserName);
            Password = HttpUtility.UrlEncode(Password);
            BranchCode = HttpUtility.UrlEncode(BranchCode);

            string address;
            // Values are joined with @kN= markers instead of standard & separators, so the
            // receiving page must parse this exact layout; route and route time come from
            // c2b74b71f18f61206f2ef0788f969e3d7, and the last two values are fixed text.
            address = AppShared.DomainName + "?@Page=ApprovalBooking.aspx?" +
                "@k1=" + UserName +
                "@k2=" + Password +
                "@k3=" + BranchCode +
                "@k4=" + AppShared.Company_Id_Session +
                "@k5=" + AppShared.RegistrationID +
                "@k6=" + c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID +
                "@k7=" + c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID +
                "@k4=" + AppShared.Company_Id_Session +
                "@k9=" + "Bus" +
                "@kA=" + "Approval";

            // With UseShellExecute true, a URL given as the file name is handed to the system's
            // default handler, usually the web browser; the returned start flag is not checked.
            Process pp = new Process();
            pp.StartInfo.UseShellExecute = true;
            pp.StartInfo.FileName = address;
            bool proc_start = pp.Start();
        }

        private void lnkBookingRouteHold_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;

            btn_ToolTip.ToolTipTitle = "How To Deal With After City Time Booking";
            // Unlike the checkbox handler, this one always attaches the tooltip to
            // c27146eccbf4cf3a22fc75f9f90a05ac8 rather than to sender.
            btn_ToolTip.SetToolTip(c27146eccbf4cf3a22fc75f9f90a05ac8, "How To deal with Passenger, If he/she call booking after Coach departure time from a city");

        }


        private void lnkBookingRouteHold_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // The picture box shows a sunken 3D border while a mouse button is down, and MouseUp
            // makes it flat again, so it looks like a pressed button.
            c4a5dcf9222bee2c6b6434f9e89682706.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            c4a5dcf9222bee2c6b6434f9e89682706.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }
    }
}
