using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing;

namespace TelsaRio
{
	public partial class ITSBooking : System.Windows.Forms.Form
	{
		#region EmailSms Submit
		/// <summary>
		/// Handles OK for all four dialog modes (booking e-mail, offer e-mail, booking SMS,
		/// cancellation SMS); each mode validates the input, saves the contact on the booking, then
		/// sends.
		/// </summary>
		private void BtnOK_Click(object sender, EventArgs e)
		{
			try
			{
				#region 1 EmailSms

				if (this.FormType == AppShared.EmailSms.EmailSms)
				{
					// An empty entry and a malformed one show the same warning; the text is
					// selected so the user can retype it at once.
					if (TextBox_InputBox.Text.Trim() == "")
					{
						ZalviRen.Show("Please provide valid Email ID", "ITS", ZalviRen.MessageIcon.Warning);
						TextBox_InputBox.SelectionStart = 0;
						TextBox_InputBox.SelectionLength = TextBox_InputBox.Text.Length;
						TextBox_InputBox.Focus();
						return;
					}

					if (!AppShared.ValidateEmailAddress(TextBox_InputBox.Text.Trim()))
					{
						ZalviRen.Show("Please provide valid Email ID", "ITS", ZalviRen.MessageIcon.Warning);
						TextBox_InputBox.SelectionStart = 0;
						TextBox_InputBox.SelectionLength = TextBox_InputBox.Text.Length;
						TextBox_InputBox.Focus();
						return;
					}

					// Button2 (No) is the default, so pressing Enter on the prompt cancels;
					// choosing No closes the dialog without saving or sending.
					if (ZalviRen.Show(" Do you want to Confirm ? ", "ITS",
						ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2,
						ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)
					{
						Close_exit();
						return;
					}

					// The trimmed address is saved against the booking before sending, so the
					// saved contact remains even if the send below throws.
					ITSDatabase.UpdatePassengerEmailID(pnrno, TextBox_InputBox.Text.Trim(), mobile);
					// CustomerEmail keeps the untrimmed text, while the database receives the
					// trimmed one; only the copy passed to the e-mail carries any surrounding
					// spaces.
					CustomerEmail = TextBox_InputBox.Text;

					// Resets pnrNos to hold only this booking's PNR before the e-mail is built.
					pnrNos = new string[1];
					pnrNos[0] = pnrno.ToString();

					PROP_SMS PROP_SMS1 = new TelsaRio.Class.Properties.PROP_SMS();
					List<PROP_SMS> PROP_SMSList1 = new List<PROP_SMS>();
					PROP_SMS1.PNRNO = pnrno;
					PROP_SMS1.CM_CompanyID = this.PROP_CurBookingVars_Arg.CM_CompanyID;
					PROP_SMS1.CustomerEmail = CustomerEmail;
					// EmailType "O" selects the booking e-mail; the offer branch sends "OO"
					// through the same EmailMessage_Booking call.
					PROP_SMS1.EmailType = "O";
					PROP_SMSList1.Add(PROP_SMS1);

					SendEmailToCustomers(PROP_SMSList1);
					ZalviRen.Show("Email has been sent successfully to:\n" + TextBox_InputBox.Text.Trim(), "ITS",
						ZalviRen.MessageIcon.Information);
					Close_exit();
					cmbFromCity.Focus();
				}
				else if (this.FormType == AppShared.EmailSms.EmailSms_Offer)
				{
					if (TextBox_InputBox.Text.Trim() == "")
					{
						ZalviRen.Show("Please provide valid Email ID", "ITS", ZalviRen.MessageIcon.Warning);
						TextBox_InputBox.SelectionStart = 0;
						TextBox_InputBox.SelectionLength = TextBox_InputBox.Text.Length;
						TextBox_InputBox.Focus();
						return;
					}

					if (!AppShared.ValidateEmailAddress(TextBox_InputBox.Text.Trim()))
					{
						ZalviRen.Show("Please provide valid Email ID", "ITS", ZalviRen.MessageIcon.Warning);
						TextBox_InputBox.SelectionStart = 0;
						TextBox_InputBox.SelectionLength = TextBox_InputBox.Text.Length;
						TextBox_InputBox.Focus();
						return;
					}

					if (ZalviRen.Show(" Do you want to Confirm ? ", "ITS",
						ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2,
						ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)
					{
						Close_exit();
						return;
					}

					ITSDatabase.UpdatePassengerEmailID(pnrno, TextBox_InputBox.Text.Trim(), mobile);
					CustomerEmail = TextBox_InputBox.Text;

					pnrNos = new string[1];
					pnrNos[0] = pnrno.ToString();

					PROP_SMS PROP_SMS1 = new TelsaRio.Class.Properties.PROP_SMS();
					List<PROP_SMS> PROP_SMSList1 = new List<PROP_SMS>();
					PROP_SMS1.PNRNO = pnrno;
					PROP_SMS1.CM_CompanyID = this.PROP_CurBookingVars_Arg.CM_CompanyID;
					PROP_SMS1.CustomerEmail = CustomerEmail;
					PROP_SMS1.EmailType = "OO";
					PROP_SMSList1.Add(PROP_SMS1);

					SendEmailToCustomers(PROP_SMSList1);
					ZalviRen.Show("Email has been sent successfully to :\n" + TextBox_InputBox.Text.Trim(), "ITS",
						ZalviRen.MessageIcon.Information);
					Close_exit();
					cmbFromCity.Focus();
				}

				#endregion 1 EmailSms

				#region 2 Sms
				else if (this.FormType == AppShared.EmailSms.SMS)
				{
					if (TextBox_InputBox.Text.Trim() == "")
					{
						ZalviRen.Show("Please provide Mobile No.", "ITS", ZalviRen.MessageIcon.Warning);
						TextBox_InputBox.SelectionStart = 0;
						TextBox_InputBox.SelectionLength = TextBox_InputBox.Text.Length;
						TextBox_InputBox.Focus();
						return;
					}

					string MobileNo = "";
					if (!ValidateMobile(TextBox_InputBox.Text.Trim(), out MobileNo))
					{
						ZalviRen.Show("Please provide valid Mobile No. ", "ITS", ZalviRen.MessageIcon.Warning);
						TextBox_InputBox.SelectionStart = 0;
						TextBox_InputBox.SelectionLength = TextBox_InputBox.Text.Length;
						TextBox_InputBox.Focus();
						return;
					}

					if (ZalviRen.Show(" Do you want to Confirm ? ", "ITS",
						ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2,
						ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)
					{
						Close_exit();
						return;
					}

					// The SMS path keeps the current CustomerEmail and stores the normalised
					// MobileNo from ValidateMobile, not the raw text typed in.
					ITSDatabase.UpdatePassengerEmailID(pnrno, CustomerEmail, MobileNo);

					PROP_SMS PROP_SMS1 = new TelsaRio.Class.Properties.PROP_SMS();
					List<PROP_SMS> PROP_SMSList1 = new List<PROP_SMS>();
					PROP_SMS1.PNRNO = pnrno;
					PROP_SMS1.TranType = AppShared.TransactionType.Booking;
					PROP_SMS1.BookingTypeID_Cur = (AppShared.BookingType)bookingTypeID_Cur;
					PROP_SMS1.CustomerEmail = CustomerEmail;
					PROP_SMS1.MobileNo = MobileNo;
					PROP_SMS1.IsPromptMessageEmpty = false;
					PROP_SMS1.CM_CompanyID = AppShared.Company_Id_Session;
					PROP_SMS1.BM_BranchID = AppShared.Branch_Id;
					PROP_SMS1.BUM_BranchUserID = AppShared.Branch_User_Id;
					PROP_SMS1.RM_RouteID = this.PROP_CurBookingVars_Arg.RM_RouteID;
					PROP_SMS1.RT_RouteTimeID = this.PROP_CurBookingVars_Arg.RT_RouteTimeID;
					PROP_SMSList1.Add(PROP_SMS1);

					SendSMS(PROP_SMSList1);

					Close_exit();
					cmbFromCity.Focus();
				}
				#endregion 2 Sms

				#region 3 Sms_Cancel
				else if (this.FormType == AppShared.EmailSms.SMS_Cancel)
				{
					if (TextBox_InputBox.Text.Trim() == "")
					{
						ZalviRen.Show("Please provide Mobile No.", "ITS", ZalviRen.MessageIcon.Warning);
						TextBox_InputBox.SelectionStart = 0;
						TextBox_InputBox.SelectionLength = TextBox_InputBox.Text.Length;
						TextBox_InputBox.Focus();
						return;
					}

					string MobileNo = "";

					if (!ValidateMobile(TextBox_InputBox.Text.Trim(), out MobileNo))
					{
						ZalviRen.Show("Please provide valid Mobile No. ", "ITS", ZalviRen.MessageIcon.Warning);
						TextBox_InputBox.SelectionStart = 0;
						TextBox_InputBox.SelectionLength = TextBox_InputBox.Text.Length;
						TextBox_InputBox.Focus();
						return;
					}

					// The cancellation SMS path asks for no confirmation, so the contact is saved
					// and the SMS sent as soon as the number validates.
					ITSDatabase.UpdatePassengerEmailID(pnrno, CustomerEmail, MobileNo);

					PROP_SMS PROP_SMS1 = new TelsaRio.Class.Properties.PROP_SMS();
					PROP_SMS1.PNRNO = pnrno;
					PROP_SMS1.TranType = AppShared.TransactionType.Cancel;
					PROP_SMS1.BookingTypeID_Cur = (AppShared.BookingType)bookingTypeID_Cur;
					PROP_SMS1.CustomerEmail = CustomerEmail;
					PROP_SMS1.MobileNo = MobileNo;
					PROP_SMS1.IsPromptMessageEmpty = false;

					// Passes the single object rather than a list, unlike the booking SMS path; it
					// also sets no company, branch, user, route or route time.
					SendSMS(PROP_SMS1);

					Close_exit();
					// Focus returns to the destination city here, while every other path returns
					// it to the source city.
					cmbToCity.Focus();
				}
				#endregion 3 Sms_Cancel
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog("BtnOK_Click()" + ex.ToString());
				Close_exit();
				cmbFromCity.Focus();
			}
		}
		#endregion EmailSms Submit

		private void PictureBox_CancelMouseEnter(object sender, MouseEventArgs e)
		{
			PictureBox_Cancel.BorderStyle = BorderStyle.FixedSingle;
		}

		private void PictureBox_CancelMouseLeave(object sender, MouseEventArgs e)
		{
			PictureBox_Cancel.BorderStyle = BorderStyle.None;
		}

		private void PictureBox_OKMouseEnter(object sender, MouseEventArgs e)
		{
			PictureBox_OK.BorderStyle = BorderStyle.FixedSingle;
		}

		private void PictureBox_OKMouseLeave(object sender, MouseEventArgs e)
		{
			PictureBox_OK.BorderStyle = BorderStyle.None;
		}

		private void BtnCancel_Click(object sender, EventArgs e)
		{
			Close_exit();
			cmbFromCity.Focus();
		}

		private void Btn_ToolTip_Popup(object sender, EventArgs e)
		{
			btn_ToolTip.ToolTipTitle = "Passenger";
		}

#if REPEAT // empty repeat; ITSBooking_Load stands fuller in ITSBooking.RegisterChecks.cs
		private void ITSBooking_Load(object sender, EventArgs e)
		{

		}
#endif

		private void ITSBooking_Activated(object sender, EventArgs e)
		{

		}

		private void TextBox_TravelFrom_TextChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Only the passenger info tooltip is refreshed, and only while that box holds text; the
		/// text of the input box itself is not read here.
		/// </summary>
		private void TextBox_InputBox_TextChanged(object sender, EventArgs e)
		{
			if (TextBox_PassengerInfo.Text.Trim().Length > 0)
			{
				btn_ToolTip.ToolTipTitle = "Email ID / Mobile No";
				btn_ToolTip.ToolTipIcon = ToolTipIcon.None;
				btn_ToolTip.SetToolTip(TextBox_PassengerInfo, TextBox_PassengerInfo.Text);
			}

		}

		private void TextBox_InputBox_MouseEnter(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Default;
			// Clears the passenger info tooltip as the pointer enters the input box.
			btn_ToolTip.SetToolTip(TextBox_PassengerInfo, "");
		}

		private void TextBox_InputBox_KeyPress(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Positions and sizes are fixed values, so the route labels keep the same layout whatever
		/// size the form takes; all six labels share one 95x16 size.
		/// </summary>
		private void ITSBooking_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				// Labels sit in two rows, from at y 25 and to at y 48, with columns at x 68, 170
				// and 413.
				LblFromStatic.Location = new Point(68, 25);
				LblToStatic.Location = new Point(68, 48);
				LblFromLocation.Location = new Point(170, 25);
				LblToLocation.Location = new Point(170, 48);
				LblFromName.Location = new Point(413, 25);
				LblToName.Location = new Point(413, 48);
				LblFromStatic.Size = new Size(95, 16);
				LblToStatic.Size = LblFromStatic.Size;
				LblFromLocation.Size = LblFromStatic.Size;
				LblToLocation.Size = LblFromStatic.Size;
				LblFromName.Size = LblFromStatic.Size;
				LblToName.Size = LblFromStatic.Size;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Selects all of a clicked TextBox's text so the next keystroke replaces it; other senders
		/// are ignored.
		/// </summary>
		private void CommonMaxClick(object sender, EventArgs e)
		{
			if (sender is TextBox)
			{
				(sender as TextBox).SelectionStart = 0;
				(sender as TextBox).SelectionLength = (sender as TextBox).Text.Length;
			}

		}
	}
}
