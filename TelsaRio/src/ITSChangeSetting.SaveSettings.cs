/*
 * Saves the settings form when its update button is clicked. Control values are copied into the
 * shared SyteVel and AppShared state, written to the database, and a QR port name goes to the
 * current user's registry. General settings are stored first and outside any error handling. Chart
 * text colours and the registry value are then saved inside a try block, and a failure there
 * suppresses the success message. After the cancel handler runs, the port is read back from the
 * registry and kept only if the machine now lists a serial port of that exact name; if one
 * remains, it starts the QR display.
 */
using TelsaRio.DataBase;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO.Ports;

namespace TelsaRio
{
	public partial class ITSChangeSetting : Form
	{
		/// <summary>
		/// Reads every settings control in turn, so all values are taken from the form as it stands
		/// at the moment of the click.
		/// </summary>
		private void UpdateButton_Click(Object sender, EventArgs e)
		{
			// Each theme combo index from 0 to 10 maps to one AppShared.Theme value. Any other
			// index, including -1 for no selection, leaves SyteVel.ThemeID as it was.
			if (this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex == 0)
			{
				SyteVel.ThemeID = (int)AppShared.Theme.ThemeDefault;
			}
			if (this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex == 1)
			{
				SyteVel.ThemeID = (int)AppShared.Theme.ThemeHalloween;
			}
			if (this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex == 2)
			{
				SyteVel.ThemeID = (int)AppShared.Theme.ThemePongal;
			}
			if (this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex == 3)
			{
				SyteVel.ThemeID = (int)AppShared.Theme.ThemeNewYear;
			}
			if (this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex == 4)
			{
				SyteVel.ThemeID = (int)AppShared.Theme.ThemeValientsDay;
			}
			if (this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex == 5)
			{
				SyteVel.ThemeID = (int)AppShared.Theme.ThemeIndependenceDay;
			}
			if (this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex == 6)
			{
				SyteVel.ThemeID = (int)AppShared.Theme.ThemeChristmas;
			}
			if (this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex == 7)
			{
				SyteVel.ThemeID = (int)AppShared.Theme.ThemeIslam;
			}
			if (this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex == 8)
			{
				SyteVel.ThemeID = (int)AppShared.Theme.ThemeBlue;
			}
			if (this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex == 9)
			{
				SyteVel.ThemeID = (int)AppShared.Theme.ThemeSprit_Of_tn;
			}
			if (this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex == 10)
			{
				SyteVel.ThemeID = (int)AppShared.Theme.ThemeMayday;
			}
			SyteVel.DefaultBookingType = AppShared.ConvertToInt32(this.cd2c0d7b9ff60d210bebc1891f6b4571c.SelectedValue);
			// Index 0 selects BillingDate, and any other index, -1 included, selects WaybillDate.
			// The print report line below uses the same rule, with index 0 for Thermal and
			// anything else for Normal.
			SyteVel.DateSet = (this.c804581e8a2cbd0177d781c37e27f3088.SelectedIndex == 0) ? AppShared.BookingDate.BillingDate : AppShared.BookingDate.WaybillDate;
			SyteVel.PrintReport = ((this.c5f7898b0eaea9adb778892f24ea6a2d7.SelectedIndex == 0) ? AppShared.PrintReport.Thermal : AppShared.PrintReport.Normal);
			SyteVel.RoutePopUpNeed = this.cbaf9726b27a725ac2acd19edefe5fe8a.Checked;
			SyteVel.PhoneValidationNeed = this.c04b51fdacef6a84e857516c98fb55eea.Checked;
			SyteVel.DefaultToolTip = this.c2f9ca0f57bfa1686edf6e6ddaa9a6be7.Checked;
			SyteVel.ShowSeatDetailLongTime = this.c3bcc5644ce30985a548eeb3c35481bcc.Checked;
			SyteVel.ES_IsShowCalender = this.c38a0369a1a9238581b8bd3167f4292a9.Checked;
			SyteVel.ES_IsShowBusTypeFilter = this.c38b33cfe43502986ae5667b7f14db6d8.Checked;
			SyteVel.ES_IsShowBusTypeFilter = this.c38b33cfe43502986ae5667b7f14db6d8.Checked;
			// The HTTPS checkbox both sets the stored flag and is passed straight to
			// ITSGeneral.DomainSSL, so the two receive the same state.
			SyteVel.ES_IsHTTPS = this.ccf13a63c2e1471fcd6e9715914bf0e4b.Checked;
			ITSGeneral.DomainSSL(this.ccf13a63c2e1471fcd6e9715914bf0e4b.Checked);
			SyteVel.ES_ClearSeatsOnNewRoute = this.c03fee66d1287aa444df4f3a97c86ae57.Checked;
			// The row stores the raw theme, date and print combo indexes rather than the enum
			// values set above, and each checkbox as 1 or 0. This call sits before the try block,
			// so an exception here leaves the handler without a message box and nothing after it
			// runs.
			ITSDatabase.InsertExeSetting(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.Branch_User_Id, this.cb1b12a8d6e9af16c42f13a92cdf5275d.SelectedIndex, SyteVel.DefaultBookingType, this.c804581e8a2cbd0177d781c37e27f3088.SelectedIndex, this.c5f7898b0eaea9adb778892f24ea6a2d7.SelectedIndex, 0, this.cbaf9726b27a725ac2acd19edefe5fe8a.Checked ? 1 : 0, this.c04b51fdacef6a84e857516c98fb55eea.Checked ? 1 : 0, this.c2f9ca0f57bfa1686edf6e6ddaa9a6be7.Checked ? 1 : 0, this.c38a0369a1a9238581b8bd3167f4292a9.Checked ? 1 : 0, this.c38b33cfe43502986ae5667b7f14db6d8.Checked ? 1 : 0, this.ccf13a63c2e1471fcd6e9715914bf0e4b.Checked ? 1 : 0, this.c03fee66d1287aa444df4f3a97c86ae57.Checked ? 1 : 0);
			// Any failure from here to the registry write is reported, and the success message
			// below is then not shown.
			bool settingsSaved = true;
			// Only the colour work, its database write and the registry write are covered here.
			// The port read-back and the QR display after the catch run whether or not this block
			// succeeds.
			try
			{
				// Each save replaces the shared array with a fresh one. Slots 0 to 14 are filled
				// below and slot 15 stays null.
				AppShared.BookingChartTextColor = new string[16];
				ColorConverter colorConverter = new ColorConverter();
				string chartColorDefa;
				// Each colour becomes nine digits, three per channel with zero padding: R=255,
				// G=0, B=64 gives "255000064". All the colour strings below use this form.
				chartColorDefa = this.ccdb51cb93a4ac20915e68829197df83d.ForeColor.R.ToString("000") + this.ccdb51cb93a4ac20915e68829197df83d.ForeColor.G.ToString("000") + this.ccdb51cb93a4ac20915e68829197df83d.ForeColor.B.ToString("000");
				string chartColorUnse;
				chartColorUnse = this.c9c4994e11ce0fe1b1c8078fc6703d992.ForeColor.R.ToString("000") + this.c9c4994e11ce0fe1b1c8078fc6703d992.ForeColor.G.ToString("000") + this.c9c4994e11ce0fe1b1c8078fc6703d992.ForeColor.B.ToString("000");
				string chartColorChild;
				chartColorChild = this.cdf4a55e049835d3344ae998ab25cfdd8.ForeColor.R.ToString("000") + this.cdf4a55e049835d3344ae998ab25cfdd8.ForeColor.G.ToString("000") + this.cdf4a55e049835d3344ae998ab25cfdd8.ForeColor.B.ToString("000");
				string chartColorTratr;
				chartColorTratr = this.c6bd750ec7cb03ff20ed138e27d430a24.ForeColor.R.ToString("000") + this.c6bd750ec7cb03ff20ed138e27d430a24.ForeColor.G.ToString("000") + this.c6bd750ec7cb03ff20ed138e27d430a24.ForeColor.B.ToString("000");
				string chartColorBlocked;
				chartColorBlocked = this.cf0c11da9017a692a918da4f131cdedcf.ForeColor.R.ToString("000") + this.cf0c11da9017a692a918da4f131cdedcf.ForeColor.G.ToString("000") + this.cf0c11da9017a692a918da4f131cdedcf.ForeColor.B.ToString("000");
				string chartColorTickt;
				chartColorTickt = this.c95b321356c28f2b5d00e1d26b96d39a6.ForeColor.R.ToString("000") + this.c95b321356c28f2b5d00e1d26b96d39a6.ForeColor.G.ToString("000") + this.c95b321356c28f2b5d00e1d26b96d39a6.ForeColor.B.ToString("000");
				string chartColorVhtkt;
				chartColorVhtkt = this.c8937842bce8ff0ecc639c446b965966c.ForeColor.R.ToString("000") + this.c8937842bce8ff0ecc639c446b965966c.ForeColor.G.ToString("000") + this.c8937842bce8ff0ecc639c446b965966c.ForeColor.B.ToString("000");
				string chartColorVhunse;
				chartColorVhunse = this.c25a51237af69664a292e1c9a2dcf97e5.ForeColor.R.ToString("000") + this.c25a51237af69664a292e1c9a2dcf97e5.ForeColor.G.ToString("000") + this.c25a51237af69664a292e1c9a2dcf97e5.ForeColor.B.ToString("000");
				string chartColorVhblk;
				chartColorVhblk = this.cca94aac66e056c16c543767a4a47c7a7.ForeColor.R.ToString("000") + this.cca94aac66e056c16c543767a4a47c7a7.ForeColor.G.ToString("000") + this.cca94aac66e056c16c543767a4a47c7a7.ForeColor.B.ToString("000");
				string chartColorVhfrz;
				chartColorVhfrz = this.c9b7f51f26f93358586e415faef914fa0.ForeColor.R.ToString("000") + this.c9b7f51f26f93358586e415faef914fa0.ForeColor.G.ToString("000") + this.c9b7f51f26f93358586e415faef914fa0.ForeColor.B.ToString("000");
				AppShared.BookingChartTextColor[0] = chartColorDefa;
				AppShared.BookingChartTextColor[1] = chartColorUnse;
				AppShared.BookingChartTextColor[2] = chartColorChild;
				AppShared.BookingChartTextColor[3] = chartColorTratr;
				AppShared.BookingChartTextColor[4] = chartColorBlocked;
				AppShared.BookingChartTextColor[5] = chartColorTickt;
				AppShared.BookingChartTextColor[6] = chartColorVhtkt;
				AppShared.BookingChartTextColor[7] = chartColorVhunse;
				AppShared.BookingChartTextColor[8] = chartColorVhblk;
				AppShared.BookingChartTextColor[9] = chartColorVhfrz;
				AppShared.BookingChartTextColor[10] = this.c6efee933570d7243456cdedf15dbf568.ForeColor.R.ToString("000") + this.c6efee933570d7243456cdedf15dbf568.ForeColor.G.ToString("000") + this.c6efee933570d7243456cdedf15dbf568.ForeColor.B.ToString("000");
				AppShared.BookingChartTextColor[11] = this.c7d4f045bd5d49a53275ba537ec6fbbfc.ForeColor.R.ToString("000") + this.c7d4f045bd5d49a53275ba537ec6fbbfc.ForeColor.G.ToString("000") + this.c7d4f045bd5d49a53275ba537ec6fbbfc.ForeColor.B.ToString("000");
				AppShared.BookingChartTextColor[12] = this.cccb255f3aeeab52ae4f5cb5868074bf2.ForeColor.R.ToString("000") + this.cccb255f3aeeab52ae4f5cb5868074bf2.ForeColor.G.ToString("000") + this.cccb255f3aeeab52ae4f5cb5868074bf2.ForeColor.B.ToString("000");
				AppShared.BookingChartTextColor[13] = this.cc4635353db23729605efe846fda82a35.ForeColor.R.ToString("000") + this.cc4635353db23729605efe846fda82a35.ForeColor.G.ToString("000") + this.cc4635353db23729605efe846fda82a35.ForeColor.B.ToString("000");
				AppShared.BookingChartTextColor[14] = this.cb447a5051ab1468a65ea8a5c0a38a90f.ForeColor.R.ToString("000") + this.cb447a5051ab1468a65ea8a5c0a38a90f.ForeColor.G.ToString("000") + this.cb447a5051ab1468a65ea8a5c0a38a90f.ForeColor.B.ToString("000");
				// The colour values are passed in a different order from the array slots: slot 3
				// goes eighth and slot 7 goes fourth, for example. Reordering one list therefore
				// does not reorder the other.
				ITSDatabase.InsertChartForeColor(AppShared.Company_Id_Session, chartColorDefa, chartColorUnse, chartColorChild, chartColorVhunse, chartColorBlocked, chartColorTickt, chartColorVhtkt, chartColorTratr, this.c6efee933570d7243456cdedf15dbf568.ForeColor.R.ToString("000") + this.c6efee933570d7243456cdedf15dbf568.ForeColor.G.ToString("000") + this.c6efee933570d7243456cdedf15dbf568.ForeColor.B.ToString("000"), chartColorVhfrz, chartColorVhblk, this.c7d4f045bd5d49a53275ba537ec6fbbfc.ForeColor.R.ToString("000") + this.c7d4f045bd5d49a53275ba537ec6fbbfc.ForeColor.G.ToString("000") + this.c7d4f045bd5d49a53275ba537ec6fbbfc.ForeColor.B.ToString("000"), this.cccb255f3aeeab52ae4f5cb5868074bf2.ForeColor.R.ToString("000") + this.cccb255f3aeeab52ae4f5cb5868074bf2.ForeColor.G.ToString("000") + this.cccb255f3aeeab52ae4f5cb5868074bf2.ForeColor.B.ToString("000"), this.cc4635353db23729605efe846fda82a35.ForeColor.R.ToString("000") + this.cc4635353db23729605efe846fda82a35.ForeColor.G.ToString("000") + this.cc4635353db23729605efe846fda82a35.ForeColor.B.ToString("000"), this.cb447a5051ab1468a65ea8a5c0a38a90f.ForeColor.R.ToString("000") + this.cb447a5051ab1468a65ea8a5c0a38a90f.ForeColor.G.ToString("000") + this.cb447a5051ab1468a65ea8a5c0a38a90f.ForeColor.B.ToString("000"));
				// CreateSubKey opens the key under HKEY_CURRENT_USER and creates it when it is
				// absent, so the write works on the first save too.
				RegistryKey registryKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\ESSENTIAL\\TELSARIO\\SETTINGS");
				// The textbox text is stored as typed, with no check here. The check against real
				// ports happens after the value is read back below.
				registryKey.SetValue("QrPort", this.txtQrPort.Text.ToString());
				registryKey.Close();
			}
			catch (Exception ex)
			{
				// Clearing the flag is what keeps the success message from following the error
				// message.
				settingsSaved = false;
				ZalviRen.Show(ex.Message, "Error", ZalviRen.MessageIcon.Error);
			}
			string msg = "Setting details updated successfully.";
			if (settingsSaved)
			{
				ZalviRen.Show(msg, "Information", ZalviRen.MessageIcon.Information);
			}
			// The cancel button's handler runs on success and failure alike, and before the port
			// is read back.
			this.btnCancel_Click(this.cfd4a0720967c9b8c6f38e14f15a39290, new EventArgs());
			// OpenSubKey returns null when the key does not exist, for example when no save has
			// yet reached the registry. In that case AppShared.QRPort keeps its previous value.
			RegistryKey registryKey2 = Registry.CurrentUser.OpenSubKey("SOFTWARE\\ESSENTIAL\\TELSARIO\\SETTINGS");
			if (registryKey2 != null)
			{
				AppShared.QRPort = AppShared.SafeString(registryKey2.GetValue("QrPort"));
				registryKey2.Close();
			}
			int portInUse = 0;
			// GetPortNames lists the serial ports present at this moment. The loop sets portInUse
			// to 1 on an exact, case-sensitive match and never sets it back, so one match is
			// enough. With ports COM1 and COM3, a stored "COM3" is kept; with only COM1 it is
			// cleared just below.
			string[] ports = System.IO.Ports.SerialPort.GetPortNames();
			foreach (string port in ports)
			{
				try
				{
					if (AppShared.QRPort == port)
					{
						portInUse = 1;
					}
					else if (portInUse == 0)
					{
						portInUse = 0;
					}
				}
				catch
				{
				}
			}
			// An empty string here means no usable port, and that turns off the display step that
			// follows.
			if (portInUse == 0)
			{
				AppShared.QRPort = "";
			}
			// The display starts only for a port that passed the check. The video path is relative
			// to the working directory, and the window is 360 by 120 at left 0, top 0.
			if (AppShared.QRPort != "")
			{
				string IniURL = "assets\\bmp\\08.Holiday1.avi";
				int formWidth = 360;
				int formHeight = 120;
				int screenLeft = 0;
				int screenTop = 0;
				int IntervalTime = 1000;
				TelsaRio.DataBase.QrDisplay qrMovieDisplay = new TelsaRio.DataBase.QrDisplay();
				bool test = qrMovieDisplay.showHomeScreen(IniURL, AppShared.QRPort, formWidth, formHeight, screenLeft, screenTop, IntervalTime);
			}
		}
	}
}
