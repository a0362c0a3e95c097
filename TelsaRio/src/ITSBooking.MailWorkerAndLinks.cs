/*
 * Starts background mail workers, sends a stop-booking notice for the selected route over HTTP,
 * and handles the switch-user and feedback link labels. RunMailWorker and RunWorkerWithArgument
 * give work to a first BackgroundWorker, or fall back to a second one when the first is busy. The
 * stop-booking DoWork handler builds a query string from the route, the branch and the date,
 * encrypts it, swaps some characters for tokens and POSTs it. The link handlers change the cursor
 * and tooltips, reload users or open the feedback dialog.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using System.Diagnostics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelsaRio
{
	public partial class ITSBooking : Form
	{
		private void RunMailWorker()
		{
			try
			{
				// An idle first worker gets the job; a busy one is asked to cancel and bwMail2 is
				// tried instead. When both are busy, both get cancel requests and this call starts
				// no work.
				if (!cb13dd83489348deb446afff2bb341951.IsBusy)
				{
					cb13dd83489348deb446afff2bb341951.RunWorkerAsync();
				}
				else
				{
					cb13dd83489348deb446afff2bb341951.CancelAsync();
					if (!bwMail2.IsBusy)
					{
						bwMail2.RunWorkerAsync();
					}
					else
					{
						bwMail2.CancelAsync();
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are written to the database error log instead of being shown.
				bool value = ITSDatabase.SetErrorLog(ex.ToString());
			}
		}

		private void RunWorkerWithArgument(object argument)
		{
			try
			{
				// Same fallback as RunMailWorker, passing the argument to whichever worker starts.
				if (!bwArgument.IsBusy)
				{
					bwArgument.RunWorkerAsync(argument);
				}
				else
				{
					bwArgument.CancelAsync();
					if (!bwArgument2.IsBusy)
					{
						bwArgument2.RunWorkerAsync(argument);
					}
					else
					{
						bwArgument2.CancelAsync();
					}
				}
			}
			catch (Exception ex)
			{
				bool value = ITSDatabase.SetErrorLog(ex.ToString());
			}
		}

		protected void backGroundWorker_STOPBooking_MAIL_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				string v = c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID.ToString();
				// An empty company code is sent as "ICS".
				string v2 = ((!(c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyCode == "")) ? c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyCode : "ICS");
				string routeNameDisplay = c2b74b71f18f61206f2ef0788f969e3d7.RouteNameDisplay;
				string v3 = c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID.ToString();
				string jM_JourneyStartTime = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartTime;
				string v4 = c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID.ToString();
				// Joins the branch fields with "#" and "$" separators; id 5, code AB, city 2, user
				// 7 and name X give "5#AB$2#7#X$".
				object[] array = new object[10]
				{
					AppShared.Branch_Id,
					"#",
					AppShared.Branch_Code,
					"$",
					AppShared.Branch_CityId,
					"#",
					AppShared.Branch_User_Id,
					"#",
					AppShared.Branch_UserName,
					"$"
				};
				string v5 = string.Concat(array);
				string v6 = DtpDateTime.Value.ToString("dd-MMM-yy");
				string v7 = "0";
				string v8;
				// The source tag is "OFC" for a local connection and "PTRS" for any other.
				if (AppShared.OnDatabase == AppShared.ConnectionType.Local)
				{
					v8 = "OFC";
				}
				else
				{
					v8 = "PTRS";
				}
				string v9 = v8;
				// These ServicePointManager settings apply to the whole process, so later web
				// requests use them too.
				ServicePointManager.Expect100Continue = false;
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				WebClient webClient = new WebClient();
				webClient.Headers.Add("DataInput", "CurrentDomain=" + AppShared.CurrentTelsaRioAssembly);
				string text = "cmpny_id=" + v + "&cmpny_code=" + v2 + "&cmpny_noti=" + routeNameDisplay + "&route_id=" + v3 + "&route_code=" + jM_JourneyStartTime + "&route_start=" + v4 + "&route_time=" + v5 + "&route_date=" + v6 + "&route_forcefully_close=" + v7 + "&c_src=" + v9;
				text = AppShared.EncryptString(text, AppShared.SMS_Key);
				// Replaces "+", "/", "#", "$" and space in the encrypted text with token strings
				// before it goes into the URL query.
				text = text.Replace("+", "_ECS_Add_");
				text = text.Replace("/", "_SLH_Dev_");
				text = text.Replace("#", "_Htag_");
				text = text.Replace("$", "_Dtag_");
				text = text.Replace(" ", "_Spacetag_");
				text = AppShared.DomainName_SMS + "UpDown_API/ITS_SMS_API_Query/remindSMS_STOPBooking.php?v1=" + text;
				// The data travels in the query string with an empty POST body; any failure,
				// network errors included, is dropped by the empty catch.
				webClient.UploadString(text, "POST", "");
			}
			catch
			{
			}
		}

		private void lnkSwitchUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			c4ae837ac12e0c2cdc98905c0939fa0b1.Text = "SWITCH TO ANOTHER USER";
			User_Collection();
			suppressAutoTab = false;
			c9d9d24613b1efb5e187dd041ba00e8ca = false;
			cmbFromCity.Focus();
		}

		private void lnkSwitchUser_MouseEnter(object sender, EventArgs e)
		{
			// Replace removes every "ICS" in the name, not just the trailing one; "RAMICS" becomes
			// "RAM".
			string text = AppShared.Branch_UserName.Trim();
			if (text.EndsWith("ICS"))
			{
				text = text.Replace("ICS", "");
			}
			Cursor = Cursors.Hand;
			btn_ToolTip.ToolTipTitle = $"{text} : Click if Wrong User";
			btn_ToolTip.SetToolTip(c4ae837ac12e0c2cdc98905c0939fa0b1, "to Switch to Another User, Click Here");
		}

		private void lnkSwitchUser_MouseLeave(object sender, EventArgs e)
		{
			Cursor = Cursors.Default;
		}

		private void lnkFeedBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				ITSFeedBack feedBack = new ITSFeedBack();
				// Chart colours are refreshed after the dialog closes, whatever result it returns.
				DialogResult result = feedBack.ShowDialog();
				RefreshChartColours();
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog("label_FEEDBACK_LinkClicked()" + ex.ToString());
			}
		}

		private void lnkFeedBack_MouseEnter(object sender, EventArgs e)
		{
			btn_ToolTip.ToolTipTitle = "Information";
			btn_ToolTip.SetToolTip(ce667325d793072a960234ea56f3336d3, "Click Here To Give FeedBack");
		}

		private void lnkFeedBack_MouseLeave(object sender, EventArgs e)
		{
			// Empty text clears the feedback tooltip when the pointer leaves.
			btn_ToolTip.SetToolTip(ce667325d793072a960234ea56f3336d3, "");
		}
	}
}
