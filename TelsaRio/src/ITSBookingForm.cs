/*
 * Handles two actions on the booking form. A link click looks up map-region rows for the current
 * booking and joins the first row's fields and session values into a colon-separated string. That
 * string is encrypted with AppShared.EncryptString, has URL-special characters swapped, and the
 * resulting LocationMap address is opened through the shell. A right click on a seat-chart button
 * either offers the external bus map (during bus selection) or reads the bus type, berth, seat
 * number and fare from the button. Both handlers read form state, such as _PROP_CurBookingVars and
 * eSelectedTransaction, that must already be set.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.UI;
using TelsaRio.Class.Properties;
using System.Drawing.Drawing2D;
using System.Data.Common;
using System.Net;
using TelsaRio.Class;
using System.Windows.Forms;

namespace TelsaRio
{
	public partial class ITSBooking : System.Windows.Forms.Form
	{
		#region <<=== Start Helper and Private Routines ===>>
		// Helper and Private Routines

		private void tb_Server_Url_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Any exception, from the API lookup, the encryption or the launch, is swallowed, so
			// the click then simply does nothing visible.
			try
			{
				// The lookup and the browser launch only run when a map URL is set.
				if (_PROP_CurBookingVars.BusMapUrl != "")
				{
					_DropDowGridSource = Get_TelsaRioMapRegions_From_Api(_PROP_CurBookingVars.BusMapUrl, _PROP_CurBookingVars.CM_CompanyID, _PROP_CurBookingVars.JM_JourneyStartDate.ToString("yyyy-MM-dd"));
					// URL Contain Ticket Status Text
					// We have to split it and take the ticket steatus from the first element
					var _UrlText = this.tb_Server_Url.Text;
					var _UrlLine = _UrlText.Split(new[] { '\n' });
					var Cur_Ticket_Url = AppShared.SafeString(_UrlLine[0]);
					// Cleared first so that, when no rows come back, the token is not built from a
					// value left by an earlier click.
					tb_Server_Url.Tag = "";
					if (_DropDowGridSource.Rows.Count > 0)
					{
						// Only the first returned row is used.
						DataRow _Row = _DropDowGridSource.Rows[0];
						string _Server_Url = AppShared.SafeString(_Row["ServerUrl"]);

						// Fifteen values in a fixed order, separated by ':'.
						tb_Server_Url.Tag = AppShared.SafeString(_Row["CompanyId"]) + @":" +
											AppShared.SafeString(_Row["BranchId"]) + @":" +
											AppShared.SafeString(_Row["DbUserId"]) + @":" +
											AppShared.SafeString(_Row["DbPsw"]) + @":" +
											AppShared.SafeString(_Row["PayableCompanyId"]) + @":" +
											AppShared.SafeString(_Row["PayableBranchId"]) + @":" +
											AppShared.SafeString(_Row["TelsaRioAppLogPath"]) + @":" +
											AppShared.SafeString(_Row["CompanyName"]) + @":" +
											AppShared.SafeString(_Row["BranchName"]) + @":" +
											AppShared.SafeString(_Row["TokenNo"]) + @":" +
											_Server_Url + @":" +
											_PROP_CurBookingVars.BusSchedule + @":" +
											AppShared.Company_Id_Session + @":" +
											AppShared.Branch_Id + @":" +
											AppShared.Branch_User_Id;

						// Keeps the status as the first line and puts the server URL after it, so
						// the split above still finds the status on the next click.
						tb_Server_Url.Text = Cur_Ticket_Url + '\n' + _Server_Url;
					}
					ServicePointManager.Expect100Continue = true;
					// Sets the allowed protocols process-wide before any request, so it also
					// affects later connections made through ServicePointManager.
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

					WebClient webClient = new WebClient();
					webClient.Headers.Add("User-Agent", AppShared.CurrentTelsaRioAssembly);

					string _cmd_Update_BookedSeat = AppShared.SafeString(tb_Server_Url.Tag);
					_cmd_Update_BookedSeat = AppShared.EncryptString(_cmd_Update_BookedSeat, AppShared.SMS_Key); 
					// '=', '+', '/' and whitespace have special meaning in query strings, so they
					// are swapped for other symbols; e.g. "ab+c/d==" becomes "ab!c@d~~".
					_cmd_Update_BookedSeat = _cmd_Update_BookedSeat.Replace(@"=", @"~");
					_cmd_Update_BookedSeat = _cmd_Update_BookedSeat.Replace(@"+", @"!");
					_cmd_Update_BookedSeat = _cmd_Update_BookedSeat.Replace(@"/", @"@");
					_cmd_Update_BookedSeat = _cmd_Update_BookedSeat.Replace("\t", @"$");  //like Tab character
					_cmd_Update_BookedSeat = _cmd_Update_BookedSeat.Replace("\n", @"^");  //like Line Feed character
					_cmd_Update_BookedSeat = _cmd_Update_BookedSeat.Replace("\r", @"#");  //like Carriage Return character
					_cmd_Update_BookedSeat = _cmd_Update_BookedSeat.Replace(System.Environment.NewLine, @"|");  //like Carriage Return and Line Feed characters together
					Cur_Ticket_Url = AppShared.DomainName + @"/LocationMap/?token=" + _cmd_Update_BookedSeat;
					Process _Process = new Process();
					_Process.StartInfo.UseShellExecute = true;
					// With UseShellExecute set, the shell opens the URL in the default handler for
					// web addresses.
					_Process.StartInfo.FileName = Cur_Ticket_Url;
					bool _return = _Process.Start();
				}
			}
			catch
			{
				// Do Nothing
			}
		}

		private void BusChart_MouseClick(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only right clicks are handled.
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				if (eSelectedTransaction == AppShared.TransactionType.OptionSelectBus)
				{
					// No is the default button; choosing it moves focus to the mobile number box
					// instead of opening the map.
					if (ZalviRen.Show("Do You Want To View Map?", "Are You Sure",
						ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2,
						ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
					{
						Open_External_Bus_Map();
					}
					else
					{
						tb_Mobile_No.Focus();
					}
				}
				else
				{
					Disable_GridSeat(false);
					// The button name encodes the seat: for "xxxxxxxEBS1234567", chars 7–8 "EB"
					// give ExtBus and char 9 'S' gives Single. If no code matches, the previous
					// type stays.
					Button _SelectedButton = sender as Button;
					if (_SelectedButton.Name.Substring(7, 2) == "MB")
					{
						eSelectedBusType = AppShared.TelsaRioType.MainBus;
					}
					else if (_SelectedButton.Name.Substring(7, 2) == "EB")
					{
						eSelectedBusType = AppShared.TelsaRioType.ExtBus;
					}
					if (_SelectedButton.Name.Substring(9, 1) == "U")
					{
						eSelectedSeatType = AppShared.ITSSeatType.Upper;
					}
					else if (_SelectedButton.Name.Substring(9, 1) == "L")
					{
						eSelectedSeatType = AppShared.ITSSeatType.Lower;
					}
					else if (_SelectedButton.Name.Substring(9, 1) == "S")
					{
						eSelectedSeatType = AppShared.ITSSeatType.Single;
					}
					// Reserved, booked and free seats only show a message and return, after the
					// grid was already disabled above; other colours go on to selection.
					if (_SelectedButton.BackColor == ChartSeatReservedBackColor)
					{
						_LastClickedButtonText = "Ticket No : " + _SelectedButton.Text + " is Reserved";
						ZalviRen.Show(_LastClickedButtonText, "IRIS Information", ZalviRen.MessageIcon.Information);
						return;
					}
					else if (_SelectedButton.BackColor == ChartSeatBookedBackColor)
					{
						_LastClickedButtonText = "Ticket No : " + _SelectedButton.Text + " is Booked";
						ZalviRen.Show(_LastClickedButtonText, "IRIS Information", ZalviRen.MessageIcon.Information);
						return;

					}
					else if (_SelectedButton.BackColor == AppShared.ChartSeatBackColor)
					{
						_LastClickedButtonText = "SeatNo : " + _SelectedButton.Text + " is available";
						ZalviRen.Show(_LastClickedButtonText, "IRIS Information", ZalviRen.MessageIcon.Information);
						return;
					}

					Enable_GridSeat(false, false);
					if (ITSCompanySetting.OS_DisplayBookSeatFareOnChart)
					{
						// Both settings take the first text line as the seat number, e.g.
						// "12\n450" gives "12".
						string[] _SeatFareText = _SelectedButton.Text.ToString().Split('\n');
						_LastClickedSeatNo = _SeatFareText[0].ToString();
					}
					else
					{
						string[] _SeatText = _SelectedButton.Text.ToString().Split('\n');
						_LastClickedSeatNo = _SeatText[0].ToString();
					}
					_LastClickedButtonName = AppShared.SafeString(_SelectedButton.Tag);
					_LastClickedSeat = 0;
					// The numeric seat comes from the tag; a non-numeric tag leaves
					// _LastClickedSeat at 0 and tb_Seat_No unchanged.
					bool _IsNumericString = Int32.TryParse(_LastClickedButtonName, out _LastClickedSeat);
					if (!_IsNumericString)
					{
						_LastClickedSeat = 0;
					}
					else
					{
						tb_Seat_No.Text = _LastClickedSeat.ToString();
					}
					// Passes the nine characters from index 7, e.g. "EBS123456" in the example
					// above.
					_LastClickedFareAmount = Get_SeatFareAmount(_SelectedButton.Name.Substring(7, 9));
					// Lays the quick-select button exactly over the clicked seat, copying its
					// style, position, size and colours.
					bt_QuickSeats_Select.FlatStyle = _SelectedButton.FlatStyle;
					bt_QuickSeats_Select.Location = _SelectedButton.Location;
					bt_QuickSeats_Select.Size = _SelectedButton.Size;
					bt_QuickSeats_Select.BackColor = _SelectedButton.BackColor;
					bt_QuickSeats_Select.ForeColor = _SelectedButton.ForeColor;
					bt_QuickSeats_Select.Visible = true;
					bt_QuickSeats_Select.BringToFront();
					// Set only after a selectable seat has passed every check above.
					_ShowDropDowGrid = true;
				}
			}
		}
		#endregion <<==== End Helper and Private Routines ====>>
	}
}
