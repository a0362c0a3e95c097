/*
 * A borderless dialog that asks for an hour and minute span before a phone booking is cancelled,
 * starting from a pickup or drop time passed in as strings. The constructor parses that time into
 * pickuptime and now, then pre-fills the hour and minute boxes from SyteVel settings. Load styles
 * the form and resets AppShared.PhoneCancelHour/PhoneCancelMin to zero. While the form runs,
 * starttimer rebuilds a preview of the resulting time from the boxes and now, and flashtimer
 * blinks two labels. bOK_Click checks the span against configured limits, stores it in AppShared,
 * asks a ZalviRen question and maps the answer onto the form's DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
	/// <summary>
	/// Summary description for ITSPhoneTime.
	/// </summary>
	public class ITSPhoneTime : Form
	{
		private string sdate;
		private string spickuptime;
		/// <summary>
		/// Holds "Pickup" or "Drop", taken from the constructor's time string; it selects the
		/// drop-day shift and the day rules in starttimer_Tick.
		/// </summary>
		private string sShow;
		/// <summary>
		/// Holds the parsed pickup or drop moment, not the current clock; starttimer_Tick adds the
		/// entered minutes to it.
		/// </summary>
		private DateTime now;
		private DateTime pickuptime;
		/// <summary>
		/// Cleared only when the phone-book settings pre-fill the boxes; starttimer_Tick uses it to
		/// pick a smaller warning font.
		/// </summary>
		private bool hourmode;
		private System.ComponentModel.IContainer components;
		private Label sLabelError;
		private Button bOK;
		private Label lblT;
		private TextBox aHour;
		private TextBox aMin;
		private Label aLabel;
		private Label aLabelSc;
		private Label lblMinutes;
		/// <summary>
		/// Enabled in the designer with no Interval set, so it ticks at the WinForms default of 100
		/// ms and keeps the preview current while typing.
		/// </summary>
		private Timer starttimer;
		private Timer flashtimer;
		private Label lblencash;
		private Button bnHalfHour;
		private Button b2Hour;
		private Button bnNow;
		private Label lblBlack;
		private Button bAddTime;
		private Label lblWarning;
		/// <summary>
		/// paraJdate is a date with optional slashes read as day, month, year; paraPickUp is a time
		/// "HH:mm" prefixed by "Pickup" or "Drop".
		/// </summary>
		public ITSPhoneTime(string paraJdate, string paraPickUp)
		{
			sdate		= "";
			spickuptime = "";
			sShow		= "";
			now			= new DateTime();
			pickuptime	= new DateTime();
			InitializeComponent();



			// Any text without "Pickup" is handled as a drop.
			sShow = paraPickUp.Contains("Pickup") ? "Pickup" : "Drop";

			spickuptime = paraPickUp;
			spickuptime = spickuptime.Replace("Pickup", "");
			spickuptime = spickuptime.Replace("Drop", "");
			spickuptime=spickuptime.Trim();

			// convert (date, time)-string to locale datetime
			sdate = paraJdate;
			// After removing slashes the string is read by position: chars 0-1 day, 2-3 month, 4-7
			// year. When it is shorter than 8, nothing else runs, so the boxes keep their designer
			// values "15" and "0" and now stays at the default DateTime.
			sdate = sdate.Replace("/", "");
			// sdate format: DDMMYYYY
			if(sdate.Length >= 8)
			{
				// A bad date or time is swallowed here; pickuptime then stays at the default
				// DateTime and the pre-fill below still runs.
				try
				{
					int hour = 0;
					int min = 0;
					string[] tmpArr = spickuptime.Split(':');
					// Without a colon in the time, pickuptime is not built and now becomes the
					// default DateTime.
					if (tmpArr.Length > 1)
					{
						hour = AppShared.ConvertToInt32(tmpArr[0]);
						min = AppShared.ConvertToInt32(tmpArr[1]);
						// A drop hour is moved onto the next day: "Drop 02:30" gives hour 2 % 24 +
						// 24 = 26, so the result is 02:30 on the following day.
						hour = sShow == "Pickup" ? hour : (hour % 24) + 24;
						// The time is built from midnight plus minutes, then the hours are added,
						// so hours of 24 or more roll over into later days.
						pickuptime = new DateTime(AppShared.ConvertToInt32(sdate.Substring(4,4)),AppShared.ConvertToInt32(sdate.Substring(2,2)),AppShared.ConvertToInt32(sdate.Substring(0,2)),0,min,00).AddHours(hour);
						// A pickup at hour 0, e.g. "Pickup 00:15", is rebuilt as 24 hours after
						// midnight, i.e. 00:15 on the next day.
						if (sShow == "Pickup" && hour == 0)
						{
							hour = 24;
							pickuptime = new DateTime(AppShared.ConvertToInt32(sdate.Substring(4,4)),AppShared.ConvertToInt32(sdate.Substring(2,2)),AppShared.ConvertToInt32(sdate.Substring(0,2)),0,min,00).AddHours(hour);
						}
					}
					now = pickuptime;
				}
				catch
				{}

				try
				{
					// Zero is the fallback when no configured pair below is non-zero.
					aHour.Text="0";
					aMin.Text="0";

					hourmode = true;
				
						// With auto-cancel, the first non-zero pair in the order RM, BM, CM fills
						// the boxes and hourmode stays true; without it, RM then CM phone-book
						// pairs are tried and hourmode becomes false.
						if(SyteVel.HasPhoneAutoCancel)
						{
							if(SyteVel.RM_AutoDeletePHHour != 0 || SyteVel.RM_AutoDeletePHMins != 0)
							{
								aHour.Text = SyteVel.RM_AutoDeletePHHour.ToString();
								aMin.Text =  SyteVel.RM_AutoDeletePHMins.ToString();
							}
							else if(SyteVel.BM_AutoDeletePHHour != 0 || SyteVel.BM_AutoDeletePHMins != 0)
							{
								aHour.Text = SyteVel.BM_AutoDeletePHHour.ToString();
								aMin.Text = SyteVel.BM_AutoDeletePHMins.ToString();
							}
							else if(SyteVel.CM_AutoDeletePHHour != 0 || SyteVel.CM_AutoDeletePHMins != 0)
							{
								aHour.Text = SyteVel.CM_AutoDeletePHHour.ToString();
								aMin.Text = SyteVel.CM_AutoDeletePHMins.ToString();
							}
						}
						else
						{
							if(SyteVel.RM_AutoDeletePhoneBookHour != 0 || SyteVel.RM_AutoDeletePhoneBookMinutes != 0)
							{
								hourmode = false;
								aHour.Text = SyteVel.RM_AutoDeletePhoneBookHour.ToString();
								aMin.Text = SyteVel.RM_AutoDeletePhoneBookMinutes.ToString();
							}
							else if(SyteVel.CM_AutoDeletePhoneBookHour != 0 || SyteVel.CM_AutoDeletePhoneBookMinutes != 0)
							{
								hourmode = false;
								aHour.Text = SyteVel.CM_AutoDeletePhoneBookHour.ToString();
								aMin.Text = SyteVel.CM_AutoDeletePhoneBookMinutes.ToString();
							}
						}
				}
				catch
				{}
			}
		}

		private void frmAppAssessment_Load(object sender, System.EventArgs e)
		{
			bool ret;
			// Focus goes to the hour box first so typing starts there.
			ret = aHour.Focus();
			base.Show();
			lblBlack.Text = "";
		
			// The form is taller when the blacklist label, and with a reason also lblWarning, must
			// be visible.
			if(AppShared.IsBlackList && AppShared.BlackListReason.ToString().Trim() != "")
			{
				lblBlack.Text = "BLACkLIST" + AppShared.SafeString(AppShared.BlackListCount);
				Size = new Size(480, 380);
			}
			else if(AppShared.IsBlackList)
			{
				lblBlack.Text = "BLACkLIST" + AppShared.SafeString(AppShared.BlackListCount);
				Size = new Size(480, 410);
			}
			else
			{
				Size = new Size(480, 350);
			}

			// Cleared on every load so a dialog closed without OK leaves a zero span in the shared
			// values.
			AppShared.PhoneCancelHour = 0;
			AppShared.PhoneCancelMin = 0;

			try
			{
				sLabelError.BackColor = AppShared.SearchBackColor;
				sLabelError.ForeColor = Color.White;
			
				aHour.BackColor		= AppShared.SearchBackColor; 
				aMin.BackColor		= aHour.BackColor;
				aHour.ForeColor		= Color.White;
				aMin.ForeColor		= aHour.ForeColor;
					
				this.BackColor = AppShared.SearchBackColor;
				bOK.BackColor = AppShared.SearchBackColor;
				bOK.ForeColor = Color.White;
				bnNow.BackColor = AppShared.SearchBackColor;
				bnNow.ForeColor = Color.White;
				bAddTime.BackColor = AppShared.SearchBackColor;
				bAddTime.ForeColor = Color.White;
					
				// These two buttons stay disabled and have no handlers attached.
				b2Hour.Enabled = false;
				bnHalfHour.Enabled = false;

				lblBlack.Visible   = AppShared.IsBlackList;
				lblBlack.BackColor = this.BackColor;
				
				if(AppShared.IsBlackList)
				{
					// lblWarning is only shown for a blacklisted customer with a non-blank reason,
					// and then shows that reason.
					if(AppShared.BlackListReason.ToString().Trim() != "")
					{
						lblWarning.Visible = AppShared.IsBlackList;
						lblWarning.Text = AppShared.BlackListReason.ToString().Trim();
					}
				}
			}
			catch
			{}
		}

		private void bOK_Click(object sender, System.EventArgs e)
		{
			string sHrMinMsg = "";
			// All span checks are skipped for users with GA_AllowToSetLessPhoneCancelTime; they
			// may submit any value, including 0:00.
			if (SyteVel.HasPhoneAutoCancel)
			{
				if(!AppShared.UserRightsGA.GA_AllowToSetLessPhoneCancelTime)
				{
					sHrMinMsg = "minimum" + (SyteVel.RM_AutoDeletePHHour > 0 ? SyteVel.RM_AutoDeletePHHour + "hour" : "") +
						(SyteVel.RM_AutoDeletePHHour > 0 ? "ShortAnd" : "") + (SyteVel.RM_AutoDeletePHMins > 0 ? SyteVel.RM_AutoDeletePHMins + "minutes" : "");
					if (SyteVel.RM_AutoDeletePHHour == 0 && SyteVel.RM_AutoDeletePHMins == 0)
					{
						sHrMinMsg = "minimum" + (SyteVel.BM_AutoDeletePHHour > 0 ? SyteVel.BM_AutoDeletePHHour + "hour" : "") +
							(SyteVel.BM_AutoDeletePHHour > 0 ? "ShortAnd" : "") + (SyteVel.BM_AutoDeletePHMins > 0 ? SyteVel.BM_AutoDeletePHMins + "minutes" : "");
					}
					if (SyteVel.BM_AutoDeletePHHour == 0 && SyteVel.BM_AutoDeletePHMins == 0)
					{
						sHrMinMsg = "minimum" + (SyteVel.CM_AutoDeletePHHour > 0 ? SyteVel.CM_AutoDeletePHHour + "hour" : "") +
							(SyteVel.CM_AutoDeletePHHour > 0 ? "ShortAnd" : "") + (SyteVel.CM_AutoDeletePHMins > 0 ? SyteVel.CM_AutoDeletePHMins + "minutes" : "");
					}

					// A 0:00 span is refused; each refusal selects the hour text and refocuses it
					// so it can be retyped at once.
					if (AppShared.ConvertToInt32(aHour.Text) == 0)
					{
						if (AppShared.ConvertToInt32(aMin.Text) == 0)
						{
							ZalviRen.Show("bookbytime" + sHrMinMsg, "RETEN", ZalviRen.MessageIcon.Warning);
							aHour.SelectionStart = 0;
							aHour.SelectionLength = aHour.Text.Length;
							aHour.Focus();
							return;
						}
					}

					// With auto-cancel, the first non-zero tier among RM, BM, CM is a minimum.
					// Example: RM 1 h 30 m gives 90; an entry of 1 h 0 m gives 60 < 90 and is
					// refused.
					if (SyteVel.RM_AutoDeletePHHour > 0 || SyteVel.RM_AutoDeletePHMins > 0)
					{
						int iDefaultMin = (SyteVel.RM_AutoDeletePHHour * 60) + SyteVel.RM_AutoDeletePHMins;
						int iUserSetMin = (AppShared.ConvertToInt32(aHour.Text) * 60) + AppShared.ConvertToInt32(aMin.Text);

						if (iUserSetMin < iDefaultMin)
						{
							ZalviRen.Show("YouMustCancelReservationin" +
								(SyteVel.RM_AutoDeletePHHour > 0 ? SyteVel.RM_AutoDeletePHHour + "hour" : "") +
								(SyteVel.RM_AutoDeletePHMins > 0 ? SyteVel.RM_AutoDeletePHMins + "minutes" : ""), "RETEN", ZalviRen.MessageIcon.Warning);
							aHour.SelectionStart = 0;
							aHour.SelectionLength = aHour.Text.Length;
							aHour.Focus();
							return;
						}
					}
					else if (SyteVel.BM_AutoDeletePHHour > 0 || SyteVel.BM_AutoDeletePHMins > 0)
					{
						int iDefaultMin = (SyteVel.BM_AutoDeletePHHour * 60) + SyteVel.BM_AutoDeletePHMins;
						int iUserSetMin = (AppShared.ConvertToInt32(aHour.Text) * 60) + AppShared.ConvertToInt32(aMin.Text);

						if (iUserSetMin < iDefaultMin)
						{
							ZalviRen.Show("YouMustCancelbookingin" +
								(SyteVel.BM_AutoDeletePHHour > 0 ? SyteVel.BM_AutoDeletePHHour + "hour" : "") +
								(SyteVel.BM_AutoDeletePHMins > 0 ? SyteVel.BM_AutoDeletePHMins + "minutes" : ""), "RETEN", ZalviRen.MessageIcon.Warning);
							aHour.SelectionStart = 0;
							aHour.SelectionLength = aHour.Text.Length;
							aHour.Focus();
							return;
						}
					}
					else if (SyteVel.CM_AutoDeletePHHour > 0 || SyteVel.CM_AutoDeletePHMins > 0)
					{
						int iDefaultMin = (SyteVel.CM_AutoDeletePHHour * 60) + SyteVel.CM_AutoDeletePHMins;
						int iUserSetMin = (AppShared.ConvertToInt32(aHour.Text) * 60) + AppShared.ConvertToInt32(aMin.Text);

						if (iUserSetMin < iDefaultMin)
						{
							ZalviRen.Show("Cancelbookingatits" +
								(SyteVel.CM_AutoDeletePHHour > 0 ? SyteVel.CM_AutoDeletePHHour + "hour" : "") +
								(SyteVel.CM_AutoDeletePHMins > 0 ? SyteVel.CM_AutoDeletePHMins + "minutes" : ""), "RETEN", ZalviRen.MessageIcon.Warning);
							aHour.SelectionStart = 0;
							aHour.SelectionLength = aHour.Text.Length;
							aHour.Focus();
							return;
						}
					}
				}
			}
			else
			{
				if(!AppShared.UserRightsGA.GA_AllowToSetLessPhoneCancelTime)
				{
					sHrMinMsg = "minimum" + (SyteVel.CM_AutoDeletePhoneBookHour > 0 ? SyteVel.CM_AutoDeletePhoneBookHour + "hour" : "") +
						(SyteVel.CM_AutoDeletePhoneBookHour > 0 ? "ShortAnd" : "") + (SyteVel.CM_AutoDeletePhoneBookMinutes > 0 ? SyteVel.CM_AutoDeletePhoneBookMinutes + "minutes" : "");
				

					if (AppShared.ConvertToInt32(aHour.Text) == 0)
					{
						if (AppShared.ConvertToInt32(aMin.Text) == 0)
						{
							ZalviRen.Show("bookbytime" + sHrMinMsg, "RETEN", ZalviRen.MessageIcon.Warning);
							aHour.SelectionStart = 0;
							aHour.SelectionLength = aHour.Text.Length;
							aHour.Focus();
							return;
						}
						
					}


					// Without auto-cancel the CM phone-book value is a maximum. Example: 2 h 0 m
					// gives 120; an entry of 3 h gives 180 > 120 and is refused.
					if (SyteVel.CM_AutoDeletePhoneBookHour > 0 || SyteVel.CM_AutoDeletePhoneBookMinutes > 0)
					{
						int iDefaultMin = (SyteVel.CM_AutoDeletePhoneBookHour * 60) + SyteVel.CM_AutoDeletePhoneBookMinutes;
						int iUserSetMin = (AppShared.ConvertToInt32(aHour.Text) * 60) + AppShared.ConvertToInt32(aMin.Text);

						if (iUserSetMin > iDefaultMin)
						{
							ZalviRen.Show("YouMustCancelMachineBookingin" +
								(SyteVel.CM_AutoDeletePhoneBookHour > 0 ? SyteVel.CM_AutoDeletePhoneBookHour + "hour" : "") +
								(SyteVel.CM_AutoDeletePhoneBookMinutes > 0 ? SyteVel.CM_AutoDeletePhoneBookMinutes + "minutes" : ""), "RETEN", ZalviRen.MessageIcon.Warning);
							aHour.SelectionStart = 0;
							aHour.SelectionLength = aHour.Text.Length;
							aHour.Focus();
							return;
						}
					}
				}

			}



			// Stored before the question, so the shared values keep the entry even when the answer
			// is No and the form stays open.
			AppShared.PhoneCancelHour = AppShared.ConvertToInt32(aHour.Text);
			AppShared.PhoneCancelMin = AppShared.ConvertToInt32(aMin.Text);
			ZalviRen.DialogResult iRet = ZalviRen.DialogResult.Cancel;
			// The two company settings choose which button set the question offers and which
			// button is default.
			if (ITSCompanySetting.OS_IsPhoneTicketPrint && ITSCompanySetting.OS_IsAllowQRCodeBooking)
			{
				iRet = ZalviRen.Show("ask_bookingpic", "RETEN", ZalviRen.MessageButtons.yesno3, ZalviRen.MessageDefaultButton.Button3, 
					ZalviRen.MessageIcon.Question);
			}
			else if (ITSCompanySetting.OS_IsPhoneTicketPrint)
			{
				iRet = ZalviRen.Show("ask_bookingpic", "RETEN", ZalviRen.MessageButtons.yesno1, ZalviRen.MessageDefaultButton.Button1, 
					ZalviRen.MessageIcon.Question);
			}
			else if (ITSCompanySetting.OS_IsAllowQRCodeBooking)
			{
				iRet = ZalviRen.Show("ask_bookingpic", "RETEN", ZalviRen.MessageButtons.yesno2, ZalviRen.MessageDefaultButton.Button2, 
					ZalviRen.MessageIcon.Question);
			}
			else
			{
				iRet = ZalviRen.Show("ask_bookingpic", "RETEN", ZalviRen.MessageButtons.yes, ZalviRen.MessageDefaultButton.Button3, 
					ZalviRen.MessageIcon.Question);
			}

			// Answer mapping: No keeps the dialog open, noButton2 closes with Yes, noButton3 with
			// Cancel, Yes with Ignore, and any other answer with OK.
			if (iRet == ZalviRen.DialogResult.No)
			{
				aHour.SelectionStart = 0;
				aHour.SelectionLength = aHour.Text.Length;
				aHour.Focus();
				return;
			}
			else if (iRet == ZalviRen.DialogResult.noButton2)
			{
				DialogResult = System.Windows.Forms.DialogResult.Yes;
				Close();
				return;
			}
			else if (iRet == ZalviRen.DialogResult.noButton3)
			{
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				Close();
				return;
			}
			else if (iRet == ZalviRen.DialogResult.Yes)
			{
				DialogResult = System.Windows.Forms.DialogResult.Ignore;
				Close();
				return;
			}
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
		
		private void TextBox_Enter(object sender, System.EventArgs e)
		{
			// select all of text
			((TextBox)sender).SelectionStart = 0;
			((TextBox)sender).SelectionLength = ((TextBox)sender).Text.Length;
		}

		private void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits '0'-'9' (codes 48-57) and Backspace (8) reach the box; every other
			// character is marked handled and dropped.
			int key = (int)e.KeyChar;
			e.Handled = true;
			// only Numeric and Backspace
			if ((key >= 48 && key <= 57) || key==8)
			{
				e.Handled = false;
			}
		}

		private void starttimer_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// The font is reset on every tick before the branches below choose a warning text
				// and size.
				lblT.Font = new Font("Image_ITS3", 20, FontStyle.Regular);
				if (AppShared.ConvertToInt32(aHour.Text) == 0)
				{
					if (AppShared.ConvertToInt32(aMin.Text) == 0)
					{
						// Without the right to set a lower time, a 0:00 entry shows warning_01,
						// clears the preview and stops this tick.
						if (!AppShared.UserRightsGA.GA_AllowToSetLessPhoneCancelTime)
						{
							lblT.Text = "warning_01";
							lblT.Font = new Font("Image_ITS3", 16, FontStyle.Bold);
							lblencash.Text = "";
							return;
						}
					}
				}
				if (AppShared.ConvertToInt32(aHour.Text) == 0)
				{
					if (AppShared.ConvertToInt32(aMin.Text) == 0)
					{
						if (AppShared.UserRightsGA.GA_AllowToSetLessPhoneCancelTime)
						{
							lblT.Text = "warning_02";
						}
						else
						{
							lblT.Text = "warning_Action";
						}
					}
					else
					{
						lblT.Text = "warning_Action";
					}
				}
				else
				{
					lblT.Text = "warning_Action";
				}




				if (hourmode)
				{
					lblT.Font = new Font("Image_ITS3", 12, FontStyle.Bold);
				}

				lblencash.Text = "";
				
				// Total span in minutes; e.g. 2 h 15 m gives 135.
				int minCancelTime = (AppShared.ConvertToInt32(aHour.Text) * 60) + AppShared.ConvertToInt32(aMin.Text);
		
				if (SyteVel.HasPhoneAutoCancel)
				{
					// The entered hours and minutes are already counted in minutes above.
				}
				
				// strT keeps the clock time before the day rules below change newPickupTime.
				DateTime newPickupTime = now.AddMinutes(minCancelTime);
				string strT = newPickupTime.ToString("HH:mm");
				if (sShow == "Pickup")
				{
					// For a pickup whose hour is 0-14, an hour entry below 14 adds one day to the
					// previewed date; e.g. now 09:00 with 2 h shows 11:00 on the next day.
					if (now.Hour >= 0 &&  now.Hour <= 14)
					{
						if (AppShared.ConvertToInt32(aHour.Text) < 14)
						{
							newPickupTime = newPickupTime.AddDays(1);
						}
					}
				}

				if (sShow == "Pickup")
				{
					// For a pickup whose hour is 15-23, an hour entry above 10 adds one day to the
					// previewed date.
					if (now.Hour >= 15 && now.Hour <= 23)
					{
						if (AppShared.ConvertToInt32(aHour.Text) > 10)
						{
							newPickupTime = newPickupTime.AddDays(1);
						}
					}
				}

				// A 0:00 entry by a user with the lower-time right shows "bookisallowed" instead
				// of a time.
				if (AppShared.ConvertToInt32(aHour.Text) == 0 && AppShared.ConvertToInt32(aMin.Text) == 0 && AppShared.UserRightsGA.GA_AllowToSetLessPhoneCancelTime)
				{
					lblencash.Text = "bookisallowed";
				}
				else
				{
					lblencash.Text = newPickupTime.ToString("g") + "To" + strT;
				}

				// Replaces the designer's 500 ms blink period after the first completed tick.
				flashtimer.Interval = 1000;
			}
			catch
			{}

		}

		private void aHour_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Right)
			{
				bool ret;
				ret = aMin.Focus();
			}
			
			if (e.KeyCode == Keys.Up)
			{
				if (AppShared.ConvertToInt32(aHour.Text) > 0)
				{
					// Up and Down step the hour box by one; the text is then selected again.
					aHour.Text = (AppShared.ConvertToInt32(aHour.Text) + 1).ToString();
				}
				else
				{
					aHour.Text = "0";
				}
				aHour.SelectionStart = 0;
				aHour.SelectionLength = aHour.Text.Length;
				aHour.Focus();
			}

			if (e.KeyCode == Keys.Down)
			{
				if (AppShared.ConvertToInt32(aHour.Text) > 0)
				{
					aHour.Text = (AppShared.ConvertToInt32(aHour.Text) - 1).ToString();
				}
				else
				{
					aHour.Text = "0";
				}
				aHour.SelectionStart = 0;
				aHour.SelectionLength = aHour.Text.Length;
				bool ret;
				ret = aHour.Focus();
			}
		}

		private void aMin_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Right)
			{
				bool ret;
				ret = bOK.Focus();
			}
			if (e.KeyData == Keys.Left)
			{
				bool ret;
				ret = aHour.Focus();
			}

			if (e.KeyCode == Keys.Up)
			{
				if (AppShared.ConvertToInt32(aMin.Text) > 0)
				{
					// Up and Down step the minute box by one, as in aMin's hour counterpart.
					aMin.Text = (AppShared.ConvertToInt32(aMin.Text) + 1).ToString();
				}
				else
				{
					aMin.Text = "0";
				}
				aMin.SelectionStart = 0;
				aMin.SelectionLength = aMin.Text.Length;
				bool ret;
				ret = aMin.Focus();
			}

			if (e.KeyCode == Keys.Down)
			{
				if (AppShared.ConvertToInt32(aMin.Text) > 0)
				{
					aMin.Text = (AppShared.ConvertToInt32(aMin.Text) - 1).ToString();
				}
				else
				{
					aMin.Text = "0";
				}
				aMin.SelectionStart = 0;
				aMin.SelectionLength = aMin.Text.Length;
				bool ret;
				ret = aMin.Focus();
			}
		}

		private void bOK_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter)
			{
				// Enter on OK runs the same checks and dialog as a mouse click.
				bOK_Click(sender, new System.EventArgs());
			}
			if (e.KeyData == Keys.Left)
			{
				aMin.Focus();
			}

			if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
			{
				bnNow.Focus();
			}
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Home)
			{
				bOK.Focus();
			}
		}

		/// <summary>
		/// Runs on leaving either box; text that converts to zero is rewritten as "0".
		/// </summary>
		private void TextBox_Leave(object sender, System.EventArgs e)
		{
			// avoid empty edit box
			if (AppShared.ConvertToInt32(((TextBox)sender).Text) == 0)
			{
				((TextBox)sender).Text = "0";
			}
		}

		private void flashtimer_Tick(object sender, System.EventArgs e)
		{
			// lblencash alternates Black and DarkGray; any other color, such as the designer red,
			// moves to DarkGray first.
			if(lblencash.ForeColor == System.Drawing.Color.Black)
			{
				lblencash.ForeColor = Color.DarkGray;
			}
			else if(lblencash.ForeColor == System.Drawing.Color.DarkGray)
			{
				lblencash.ForeColor = Color.Black;
			}
			else
			{
				lblencash.ForeColor = Color.DarkGray;
			}

			// lblBlack only blinks white and black while the customer is blacklisted.
			if (AppShared.IsBlackList)
			{
				if (lblBlack.ForeColor == System.Drawing.Color.White)
				{
					lblBlack.ForeColor = System.Drawing.Color.Black;
				}
				else if (lblBlack.ForeColor == System.Drawing.Color.Black)
				{
					lblBlack.ForeColor = System.Drawing.Color.White;
				}
				else
				{
					lblBlack.ForeColor = System.Drawing.Color.Black;
				}
			}
		}

		private void aHour_TextChanged(object sender, System.EventArgs e) 
		{
		}

		private void aMin_TextChanged(object sender, System.EventArgs e) 
		{
		}

		private void bnNow_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it, so this returns Cancel to the caller
			// without the span checks.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// Arrow keys move focus between bnNow, bOK and aMin.
		/// </summary>
		private void bnNow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Right)
			{
				bool ret;
				ret = bOK.Focus();
			}
			if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
			{
				bnNow.Focus();
			}
			if (e.KeyData == Keys.Down || e.KeyCode == Keys.Up)
			{
				aMin.Focus();
			}
		}

		/// <summary>
		/// Focused buttons use Standard style and Popup style on Leave, giving a visible focus cue.
		/// </summary>
		private void bOK_Enter(object sender, System.EventArgs e)
		{
			bOK.Font = new Font("Image_ITS3",10,FontStyle.Bold);
			bOK.FlatStyle = FlatStyle.Standard;
		}

		private void bnNow_Enter(object sender, System.EventArgs e)
		{
			bnNow.Font = new Font("Image_ITS3",10,FontStyle.Bold);
			bnNow.FlatStyle = FlatStyle.Standard;
		}

		private void bOK_Leave(object sender, System.EventArgs e)
		{
			bOK.Font = new Font("Image_ITS3",10,FontStyle.Bold);
			bOK.FlatStyle = FlatStyle.Popup;
		}

		private void bnNow_Leave(object sender, System.EventArgs e)
		{
			bnNow.Font = new Font("Image_ITS3",10,FontStyle.Bold);
			bnNow.FlatStyle = FlatStyle.Popup;
		}

		private void bAddTime_Click(object sender, System.EventArgs e)
		{
			// Returns Yes without the span checks, the same result bOK_Click gives for noButton2.
			DialogResult = System.Windows.Forms.DialogResult.Yes;
		}

		private void bAddTime_Enter(object sender, System.EventArgs e)
		{
			bAddTime.Font = new Font("Image_ITS3",10,FontStyle.Bold);
			bAddTime.FlatStyle = FlatStyle.Standard;
		}

		/// <summary>
		/// Arrow keys move focus from Add Time to bnNow, bOK or aMin.
		/// </summary>
		private void bAddTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Left)
			{
				bool ret;
				ret = bnNow.Focus();
			}
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
			{
				bOK.Focus();
			}
			if (e.KeyData == Keys.Right || e.KeyCode == Keys.Down)
			{
				bool ret;
				ret = aMin.Focus();
			}
		}

		private void bAddTime_Leave(object sender, System.EventArgs e)
		{
			bAddTime.Font = new Font("Image_ITS3",10,FontStyle.Bold);
			bAddTime.FlatStyle = FlatStyle.Popup;
		}

	#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components such as the two timers are only disposed on an explicit Dispose,
			// not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Designer layout. aHour's "15" is replaced with "0" or a configured value by the
		/// constructor when the date is long enough, and both timers start enabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblT = new System.Windows.Forms.Label();
			this.bOK = new System.Windows.Forms.Button();
			this.sLabelError = new System.Windows.Forms.Label();
			this.aHour = new System.Windows.Forms.TextBox();
			this.aMin = new System.Windows.Forms.TextBox();
			this.aLabel = new System.Windows.Forms.Label();
			this.aLabelSc = new System.Windows.Forms.Label();
			this.lblMinutes = new System.Windows.Forms.Label();
			this.starttimer = new System.Windows.Forms.Timer(this.components);
			this.flashtimer = new System.Windows.Forms.Timer(this.components);
			this.lblencash = new System.Windows.Forms.Label();
			this.bnHalfHour = new System.Windows.Forms.Button();
			this.bnNow = new System.Windows.Forms.Button();
			this.b2Hour = new System.Windows.Forms.Button();
			this.lblBlack = new Label();
			this.bAddTime = new Button();
			this.lblWarning = new Label();
			this.SuspendLayout();
			// 
			// lblBlack
			// 
			this.lblBlack.BackColor = System.Drawing.Color.Red;
			this.lblBlack.Font = new System.Drawing.Font("Image_ITS3", 9.75F);
			this.lblBlack.Location = new System.Drawing.Point(16, 278);
			this.lblBlack.Name = "lblBlack";
			this.lblBlack.ForeColor = System.Drawing.Color.White;
			this.lblBlack.Size = new System.Drawing.Size(445, 19);
			this.lblBlack.TabIndex = 29;
			this.lblBlack.Tag = "Hide";
			this.lblBlack.Text = "";
			this.lblBlack.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblBlack.Visible = false;
			// 
			// lblWarning
			// 
			this.lblWarning.Font = new System.Drawing.Font("Image_ITS3",9,FontStyle.Bold);
			this.lblWarning.Visible = false;
			this.lblWarning.Location = new System.Drawing.Point(13,312);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.ForeColor = System.Drawing.Color.White;
			this.lblWarning.Size = new System.Drawing.Size(453,19);
			this.lblWarning.TabIndex = 36;
			this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblWarning.UseCompatibleTextRendering = false;
			// 
			// lblT
			// 
			this.lblT.BackColor = System.Drawing.Color.White;
			this.lblT.Font = new System.Drawing.Font("Image_ITS3", 9F);
			this.lblT.ForeColor = System.Drawing.Color.Red;
			this.lblT.Location = new System.Drawing.Point(37, 234);
			this.lblT.Name = "lblT";
			this.lblT.Size = new System.Drawing.Size(395, 32);
			this.lblT.TabIndex = 18;
			this.lblT.Tag = "Hide";
			this.lblT.Text = "lblT";
			this.lblT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bOK
			// 
			this.bOK.BackColor = System.Drawing.Color.Maroon;
			this.bOK.Font = new System.Drawing.Font("Image_ITS3", 12F);
			this.bOK.ForeColor = System.Drawing.Color.White;
			this.bOK.Location = new System.Drawing.Point(120, 170);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(120, 50);
			this.bOK.TabIndex = 17;
			this.bOK.Text = "&OK";
			this.bOK.UseVisualStyleBackColor = false;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			this.bOK.Leave += new System.EventHandler(this.bOK_Leave);
			this.bOK.Enter += new System.EventHandler(this.bOK_Enter);
			this.bOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bOK_KeyDown);

		// 
		// sLabelError
		// 
		this.sLabelError.BackColor = System.Drawing.Color.White;
		this.sLabelError.Font = new System.Drawing.Font("Image_ITS3", 12F);
		this.sLabelError.ForeColor = System.Drawing.Color.White;
		this.sLabelError.Location = new System.Drawing.Point(16, 141);
		this.sLabelError.Name = "sLabelError";
		this.sLabelError.Size = new System.Drawing.Size(312, 23);
		this.sLabelError.TabIndex = 16;
		this.sLabelError.Text = "";
		this.sLabelError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// aHour
			// 
			this.aHour.Font = new System.Drawing.Font("Image_ITS3", 12F);
			this.aHour.Location = new System.Drawing.Point(33, 82);
			this.aHour.MaxLength = 2;
			this.aHour.Name = "aHour";
			this.aHour.Size = new System.Drawing.Size(42, 32);
			this.aHour.TabIndex = 8;
			this.aHour.Text = "15";
			this.aHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.aHour.TextChanged += new System.EventHandler(this.aHour_TextChanged);
			this.aHour.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aHour_KeyDown);
			this.aHour.Leave += new System.EventHandler(this.TextBox_Leave);
			this.aHour.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			this.aHour.Enter += new System.EventHandler(this.TextBox_Enter);
			// 
			// aMin
			// 
			this.aMin.Font = new System.Drawing.Font("Image_ITS3", 12F);
			this.aMin.Location = new System.Drawing.Point(120, 82);
			this.aMin.MaxLength = 2;
			this.aMin.Name = "aMin";
			this.aMin.Size = new System.Drawing.Size(42, 32);
			this.aMin.TabIndex = 20;
			this.aMin.Text = "0";
			this.aMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.aMin.TextChanged += new System.EventHandler(this.aMin_TextChanged);
			this.aMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aMin_KeyDown);
			this.aMin.Leave += new System.EventHandler(this.TextBox_Leave);
			this.aMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			this.aMin.Enter += new System.EventHandler(this.TextBox_Enter);
			// 
			// aLabel
			// 
			this.aLabel.AutoSize = true;
			this.aLabel.BackColor = System.Drawing.Color.White;
			this.aLabel.Font = new System.Drawing.Font("Image_ITS3", 11F);
			this.aLabel.Location = new System.Drawing.Point(15, 63);
			this.aLabel.Name = "aLabel";
			this.aLabel.Size = new System.Drawing.Size(173, 17);
			this.aLabel.TabIndex = 22;
			this.aLabel.Text = "Cancel Phone booking in";
			// 
			// aLabelSc
			// 
			this.aLabelSc.AutoSize = true;
			this.aLabelSc.BackColor = System.Drawing.Color.White;
			this.aLabelSc.Font = new System.Drawing.Font("Image_ITS3", 9.75F);
			this.aLabelSc.Location = new System.Drawing.Point(83, 84);
			this.aLabelSc.Name = "aLabelSc";
			this.aLabelSc.Size = new System.Drawing.Size(31, 17);
			this.aLabelSc.TabIndex = 23;
			this.aLabelSc.Text = "hour";
			// 
			// lblMinutes
			// 
			this.lblMinutes.AutoSize = true;
			this.lblMinutes.BackColor = System.Drawing.Color.White;
			this.lblMinutes.Font = new System.Drawing.Font("Image_ITS3", 9.75F);
			this.lblMinutes.Location = new System.Drawing.Point(169, 84);
			this.lblMinutes.Name = "ITSPhoneTime";
			this.lblMinutes.Size = new System.Drawing.Size(47, 17);
			this.lblMinutes.TabIndex = 24;
			this.lblMinutes.Text = "minutes";
			// 
			// starttimer
			// 
			this.starttimer.Enabled = true;
			this.starttimer.Tick += new System.EventHandler(this.starttimer_Tick);
			// 
			// flashtimer
			// 
			this.flashtimer.Enabled = true;
			this.flashtimer.Interval = 500;
			this.flashtimer.Tick += new System.EventHandler(this.flashtimer_Tick);
			// 
			// lblencash
			// 
			this.lblencash.BackColor = System.Drawing.Color.White;
			this.lblencash.Font = new System.Drawing.Font("Image_ITS3", 9F);
			this.lblencash.ForeColor = System.Drawing.Color.Red;
			this.lblencash.Location = new System.Drawing.Point(17, 111);
			this.lblencash.Name = "lblencash";
			this.lblencash.Size = new System.Drawing.Size(415, 23);
			this.lblencash.TabIndex = 26;
			this.lblencash.Tag = "Hide";
			this.lblencash.Text = "lblT";
			this.lblencash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bnHalfHour
			// 
			this.bnHalfHour.BackColor = System.Drawing.Color.White;
			this.bnHalfHour.Font = new System.Drawing.Font("Image_ITS3", 9.75F);
			this.bnHalfHour.Location = new System.Drawing.Point(32, 41);
			this.bnHalfHour.Name = "bnHalfHour";
			this.bnHalfHour.Size = new System.Drawing.Size(89, 23);
			this.bnHalfHour.TabIndex = 28;
			this.bnHalfHour.UseVisualStyleBackColor = false;
			// 
			// bnNow
			// 
			this.bnNow.BackColor = System.Drawing.Color.Maroon;
			this.bnNow.Font = new System.Drawing.Font("Image_ITS3", 9.75F);
			this.bnNow.ForeColor = System.Drawing.Color.White;
			this.bnNow.Location = new System.Drawing.Point(237, 170);
			this.bnNow.Name = "bnNow";
			this.bnNow.Size = new System.Drawing.Size(120, 50);
			this.bnNow.TabIndex = 32;
			this.bnNow.Text = "&New time";
			this.bnNow.UseVisualStyleBackColor = false;
			this.bnNow.Click += new EventHandler(this.bnNow_Click);
			this.bnNow.Leave += new System.EventHandler(this.bnNow_Leave);
			this.bnNow.Enter += new System.EventHandler(this.bnNow_Enter);
			this.bnNow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bnNow_KeyDown);

		// 
		// b2Hour
		// 
		this.b2Hour.BackColor = System.Drawing.SystemColors.Control;
			this.b2Hour.Enabled = false;
			this.b2Hour.Font = new System.Drawing.Font("Image_ITS3",10,FontStyle.Bold);
			this.b2Hour.ForeColor = System.Drawing.Color.White;
			this.b2Hour.Location = new System.Drawing.Point(212, 10);
			this.b2Hour.Name = "b2Hour";
			this.b2Hour.Size = new System.Drawing.Size(53,24);
			this.b2Hour.TabIndex = 33;
		this.b2Hour.UseVisualStyleBackColor = false;
		// 
		// bAddTime
		// 
		this.bAddTime.BackColor = System.Drawing.Color.Maroon;
			this.bAddTime.Font = new System.Drawing.Font("Image_ITS3",10,FontStyle.Bold);
			this.bAddTime.ForeColor = System.Drawing.Color.White;
			this.bAddTime.Location = new System.Drawing.Point(368,10);
			this.bAddTime.Name = "bAddTime";
			this.bAddTime.Size = new System.Drawing.Size(93,24);
			this.bAddTime.TabIndex = 34;
			this.bAddTime.Text = "Add Time";
		this.bAddTime.UseVisualStyleBackColor = false;
			this.bAddTime.Click += new System.EventHandler(this.bAddTime_Click);
			this.bAddTime.Leave += new System.EventHandler(this.bAddTime_Leave);
			this.bAddTime.Enter += new System.EventHandler(this.bAddTime_Enter);
			this.bAddTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bAddTime_KeyDown);

		// 
		// ITSPhoneTime
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.Red;
		this.ClientSize = new System.Drawing.Size(472, 298);
			this.ControlBox = true;
			this.Controls.Add(this.lblWarning);
			this.Controls.Add(this.bAddTime);
		this.Controls.Add(this.lblBlack);
		this.Controls.Add(this.bnNow);
		this.Controls.Add(this.sLabelError);
		this.Controls.Add(this.b2Hour);
		this.Controls.Add(this.lblencash);
		this.Controls.Add(this.lblT);
		this.Controls.Add(this.bOK);
		this.Controls.Add(this.lblMinutes);
		this.Controls.Add(this.aMin);
		this.Controls.Add(this.aLabel);
		this.Controls.Add(this.aLabelSc);
		this.Controls.Add(this.aHour);
		this.Controls.Add(this.bnHalfHour);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.KeyPreview = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ITSPhoneTime";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Load += new System.EventHandler(this.frmAppAssessment_Load);
		this.ResumeLayout(false);
		this.PerformLayout();

		}
		#endregion
	}
}
