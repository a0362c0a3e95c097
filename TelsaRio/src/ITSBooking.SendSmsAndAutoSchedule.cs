using System;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json;
using TelsaRio.Class;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {

		private void btn_SendSMS_Click(object sender, EventArgs e)
		{
			TrySendSMS();

		}

		
		private void btn_SendSMS_MouseEnter(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Hand;
		}

		private void btn_SendSMS_MouseLeave(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

        private void btn_AutoSchedule_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;

            btn_ToolTip.ToolTipTitle = "Instruction";
            btn_ToolTip.SetToolTip(btn_AutoSchedule, "Auto Bus Schedule");

        }

        private void btn_AutoSchedule_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void btn_AutoSchedule_Click(object sender, EventArgs e)
        {
            Call_AutoSchedule();

        }

        private void Call_AutoSchedule()
        {
            try
            {
                // The panel stays visible after the dialog closes, and also if building the
                // parameters throws.
                pnlBackgroundColor.Visible = true;
                dbParameters _dbParameters = new dbParameters();
                _dbParameters.CM_CompanyID = p_BusScheduleList.CM_CompanyID;
                _dbParameters.JM_JourneyFrom = p_BusScheduleList.RTM_FromCityID;
                _dbParameters.RM_RouteID = p_BusScheduleList.RM_RouteID;
                _dbParameters.RT_RouteTimeID = p_BusScheduleList.RT_RouteTimeID;
                // Formats the date as day/month/year without padding, e.g. 5 March 2024 becomes
                // "5/3/2024". Whatever reads this string has to parse the same format.
                _dbParameters.JM_JourneyStartDate = p_BusScheduleList.JM_JourneyStartDate.ToString("d/M/yyyy");
                _dbParameters.PSI_IsSameDay = p_BusScheduleList.PSI_IsSameDay;
                _dbParameters.BM_BusID = p_BusScheduleList.BM_BusID;
                _dbParameters.BM_BusNo = p_BusScheduleList.CoachNo;
                _dbParameters.JM_JourneyStartTime = p_BusScheduleList.JM_JourneyStartTime;

                frmAutoBusSchedule frmAutoBusSchedule = new frmAutoBusSchedule(_dbParameters);
                DialogResult result = frmAutoBusSchedule.ShowDialog();
            }
            catch (Exception ex)
            {
                DialogResult ress = MessageBox.Show(ex.Message);
            }
        }

		private void btn_search_Click(object sender, EventArgs e)
		{
			Search();
			// The coach number is cleared and locked after every search, and grid lines are turned
			// off no matter what chk_Grid shows.
			txtCoachNo.Text = "";
			txtCoachNo.Enabled = false; ;
			GV_Reservations.CellBorderStyle = DataGridViewCellBorderStyle.None;

		}

		private void chk_Grid_CheckedChanged(object sender, EventArgs e)
		{
			if (chk_Grid.Checked)
				GV_Reservations.CellBorderStyle = DataGridViewCellBorderStyle.Custom;
			else
				GV_Reservations.CellBorderStyle = DataGridViewCellBorderStyle.None;
		}

        private void btn_BusScheduleCopy_Click(object sender, EventArgs e)
        {
            // Hides the background panel here, while the auto-schedule dialog shows it instead.
            pnlBackgroundColor.Visible = false;
            frmBusSchedule frmBus = new frmBusSchedule(p_BusScheduleList);
            DialogResult result = frmBus.ShowDialog();
        }

        private void btn_BusScheduleCopy_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;

            btn_ToolTip.ToolTipTitle = "Instruction";
            btn_ToolTip.SetToolTip(btn_BusScheduleCopy, "Copy the buses in the Bus Schedule. Useful to create a new set of buses");

        }

        private void btn_BusScheduleCopy_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void GV_Reservations_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void pnlRouteSeat_Paint(object sender, PaintEventArgs e)
        {
        }

#if REPEAT // ITSBooking_KeyDown stands fuller in ITSBooking.HotRoute.cs
        private void ITSBooking_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                cmbFromCity.Focus();
            }
            if (e.KeyCode == Keys.F3)
            {
                cmbToCity.Focus();
            }
        }
#endif

        private void txtSearchAgentMobile_TextChanged(object sender, EventArgs e)
        {
            ITSBooking_TextChanged(sender, "TEXT");
            // Only while no booking is open, this sends Ctrl+F to the form after the search text
            // changes.
            if (!IsBookingOpen)
                SendKeys.Send("^{F}");
        }

        private void ChkIsHOBooking_CheckedChanged(object sender, EventArgs e)
        {
            // The booking type is required only when CDH_AskGuestTypeID is set. The message shows
            // on every toggle of the checkbox, checked or unchecked, while the type is blank.
            if (SyteVel.CDH_AskGuestTypeID==true)
            {
                if (cmbBookingType.Text.Trim() == "")
                {
                    ZalviRen.Show("Booking type can not be left blank", "TelsaRio", ZalviRen.MessageIcon.Information);
                    cmbBookingType.Focus();
                }
            }
        }

#if REPEAT // stands fuller in ITSBooking.RouteTimeAndCounterCombos.cs
        private void cmb_RouteTimeCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_RouteTimeCount.Focus();
        }
#endif

        private void Common_Enter(object sender, EventArgs e)
        {
            // Common for all combos. Forground and background color changing!
            ComboBox cmb = sender as ComboBox;
            // The "as" cast gives null for a sender that isn't a ComboBox, and then this line
            // throws. Wire this handler only to combo boxes.
            cmb.Font = new System.Drawing.Font("Segoe UI", 12, FontStyle.Regular);
            cmb.BackColor = System.Drawing.Color.WhiteSmoke;
            cmb.ForeColor = Color.Black;

            // Records the from/to city IDs when any combo gets focus, so later handlers can
            // compare against the values before the edit.
            LastFromId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
            LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
        }

        private void btn_QRView_Click(object sender, EventArgs e)
        {
            try
            {
                if (AppShared.dtITSBankDetails.Rows.Count > 0)
                {
                    lblACName.Text = AppShared.SafeString(AppShared.dtITSBankDetails.Rows[0]["BH_BankName"]);
                    lblACNO.Text = AppShared.SafeString(AppShared.dtITSBankDetails.Rows[0]["BD_BankAccountNo"]);
                    lblIFSC.Text = AppShared.SafeString(AppShared.dtITSBankDetails.Rows[0]["BD_BankIFSC"]);
                    lblBankMobile.Text = AppShared.SafeString(AppShared.dtITSBankDetails.Rows[0]["BD_MobileNo"]);

                    using (System.Net.WebClient wc = new System.Net.WebClient())
                    {
                        try
                        {
                            wc.Headers.Add("User-Agent", "ITS|" + AppShared.CurrentTelsaRioAssembly);
                            // The QR image URL comes from the first bank-details row, the same row
                            // the labels above read. A failure here is caught below and falls back
                            // to the bundled default image.
                            using (var stream = wc.OpenRead(AppShared.dtITSBankDetails.Rows[0]["QRCodeURL"].ToString()))
                            {
                                // The image is kept in AppShared.BankQR, so later clicks reuse the
                                // last fetched image whenever the table is empty.
                                using (var img = Image.FromStream(stream)) AppShared.BankQR = new Bitmap(img);
                            }
                            wc.Dispose();
                        }
                        catch (Exception ex)
                        {
                            AppShared.SetErrorLog("BankQR Error: " + ex.Message);
                            // The fallback image goes straight into picBankQR, but the check below
                            // can overwrite it with an earlier BankQR.
                            picBankQR.Image = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + @"Image\defaultBankQR.png");
                        }
                    }

                    
                }
                // BankQR stays null until a fetch succeeds, and then it wins over any fallback
                // image set by the catch above.
                if (AppShared.BankQR != null)
                {
                    picBankQR.Image = AppShared.BankQR;
                }
                picBankQR.Dock = DockStyle.Fill;
                pnlQRPopUp.BackColor = System.Drawing.Color.WhiteSmoke;
                picBankQR.Size = new Size(454, 268);
                picBankQR.Location = new Point(1, 98);
                pnlQRPopUp.Size = new Size(710, 520);
                pnlQRPopUp.Location = new Point(140, 71);
                        
                // The button toggles the popup. Layout is reapplied on every click, so a second
                // click hides a panel that was just resized.
                if (pnlQRPopUp.Visible == true)
                {
                    pnlQRPopUp.Visible = false;
                }
                else
                {
                    pnlQRPopUp.Visible = true;
                }
                pnlQRPopUp.BringToFront();
            }
            catch (Exception ex)
            {
                // Any failure outside the fetch, such as a missing bank-details column, lands
                // here. It logs the full exception, shows the default image and keeps the popup
                // hidden.
                AppShared.SetErrorLog("Bank QR Code: " + ex.ToString());
                picBankQR.Image = Image.FromFile(AppDomain.CurrentDomain.BaseDirectory + @"Image\defaultBankQR.png");

                pnlQRPopUp.BackColor = System.Drawing.Color.WhiteSmoke;
                picBankQR.Size = new Size(500, 300);
                picBankQR.Location = new Point(100, 100);
                pnlQRPopUp.Size = new Size(700, 500);
                pnlQRPopUp.Location = new Point(100, 100);

                pnlQRPopUp.Visible = false;
            }
        }

        private void btn_QRView_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;

            btn_ToolTip.ToolTipTitle = "Instruction";
            btn_ToolTip.SetToolTip(btn_QRView, "View Bank QR");
        }

        private void btn_QRDownload_Click(object sender, EventArgs e)
        {
            // Nothing happens when no bank details are loaded. A null table would make the index
            // below throw.
            if (AppShared.dtITSBankDetails == null || AppShared.dtITSBankDetails.Rows.Count == 0)
                return;
            // Writes over the same default image file that the view handler falls back to, so the
            // next failed fetch shows this downloaded QR.
            bool isDownloaded = AppShared.DownloadFile(AppShared.dtITSBankDetails.Rows[0]["QRCodeURL"].ToString(), System.AppDomain.CurrentDomain.BaseDirectory + @"Image\defaultBankQR.png");
            if (isDownloaded == true)
            {
                string message = "Bank QR is downloaded successfully in your directory:" + System.AppDomain.CurrentDomain.BaseDirectory + @"Image\defaultBankQR.png";
                ZalviRen.Show(message, "TelsaRio", ZalviRen.MessageIcon.Information);
            }
        }
    }
}
