/*
 * Builds the hover tooltip for a seat button, choosing one of two paths. If the button's Tag is
 * empty or the flag c32fbdb9e67467a9832a045daefe3f1ce is set, it gets a hint from getTxtHint. It
 * then looks the seat up in a copy of dtBookedSeats and, if a row matches, replaces the hint with
 * a detail text shown either as a timed tooltip beside the seat or as a plain button tooltip.
 * Otherwise the Tag is read as a PNR number, stored in the pnrNoText and currentPnrNo fields. One
 * PNR value reads names from the parallel passenger arrays, and any other value goes to
 * ShowBookingInfoByCustomerRow.
 */
using TelsaRio.Class;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using A;
namespace TelsaRio
{
	public partial class ITSBooking : Form
	{
		private void seatButton_MouseHover(object sender, EventArgs e)
		{
			Button seatButton = (Button)sender;
			base.Cursor = Cursors.Hand;
			// The control is shown only when the table value is nonzero.
			ca90bcbe2812a660f28ef42a143e12452.Visible = NumberTable.Int(89834) != 0;
			if (AppShared.SafeString(seatButton.Tag) == "" || c32fbdb9e67467a9832a045daefe3f1ce)
			{
				btn_ToolTip.ToolTipTitle = StringTable.Get(147585);
				btn_ToolTip.ToolTipIcon = (ToolTipIcon)NumberTable.Int(89838);
				string txtSeat = "";
				double seatCustomer = NumberTable.Double(89842);
				// Clearing earlier associations first leaves the button with only the hint set
				// next.
				btn_ToolTip.RemoveAll();
				btn_ToolTip.SetToolTip(seatButton, getTxtHint(seatButton, out txtSeat, out seatCustomer));
				string detail = "";
				string otherInfo = "";
				string otherLastName = "";
				string otherName = "";
				string bookingTypeText = "";
				string info1 = "";
				string info2 = "";
				string info3 = "";
				string info4 = "";
				string info5 = "";
				string info6 = "";
				// Filtering a copy leaves the RowFilter on the shared dtBookedSeats view
				// untouched.
				DataTable bookedSeats = dtBookedSeats.Copy();
				if (bookedSeats.Rows.Count > NumberTable.Int(89850))
				{
					bookedSeats.DefaultView.RowFilter = StringTable.Get(162501) + seatButton.Text + StringTable.Get(28025);
					// ToTable keeps only the rows matching the seat text, so the row reads below
					// see just that seat's booking.
					bookedSeats = bookedSeats.DefaultView.ToTable();
					if (bookedSeats.Rows.Count > NumberTable.Int(89854))
					{
						otherInfo = AppShared.SafeString(bookedSeats.Rows[NumberTable.Int(89858)][StringTable.Get(92379)]);
						otherLastName = AppShared.SafeString(bookedSeats.Rows[NumberTable.Int(89862)][StringTable.Get(12895)]);
						otherName = AppShared.SafeString(bookedSeats.Rows[NumberTable.Int(89870)][StringTable.Get(160738)]);
						string firstName = AppShared.SafeString(bookedSeats.Rows[NumberTable.Int(89874)][StringTable.Get(10754)]);
						string lastName = AppShared.SafeString(bookedSeats.Rows[NumberTable.Int(89878)][StringTable.Get(10771)]);
						int bookingType = AppShared.ConvertToInt32(bookedSeats.Rows[NumberTable.Int(89882)][StringTable.Get(162557)]);
						info1 = AppShared.SafeString(bookedSeats.Rows[NumberTable.Int(89886)][StringTable.Get(10641)]);
						info2 = AppShared.SafeString(bookedSeats.Rows[NumberTable.Int(89890)][StringTable.Get(35656)]);
						info3 = AppShared.SafeString(bookedSeats.Rows[NumberTable.Int(89894)][StringTable.Get(35692)]);
						info4 = AppShared.SafeString(bookedSeats.Rows[NumberTable.Int(89898)][StringTable.Get(162532)]);
						info5 = AppShared.SafeString(bookedSeats.Rows[NumberTable.Int(89902)][StringTable.Get(79028)]);
						info6 = AppShared.SafeString(bookedSeats.Rows[NumberTable.Int(89906)][StringTable.Get(162594)]);
						// For example, if info2 is empty, info3 is used, and if info2 is "X",
						// info6 is used instead.
						string selectedInfo = (string.IsNullOrEmpty(info2) ? info3 : info6);
						// Zero, one value from the table, and every other value each map to their
						// own label.
						if (bookingType == 0)
						{
							bookingTypeText = StringTable.Get(31145);
						}
						else if (bookingType == NumberTable.Int(89910))
						{
							bookingTypeText = StringTable.Get(162619);
						}
						else
						{
							bookingTypeText = StringTable.Get(162638);
						}
						// Holds twelve label and value pairs joined in order, and the same
						// separator string sits between first and last name in both name pairs.
						string[] obj = new string[24]
						{
							StringTable.Get(162653),
							firstName,
							StringTable.Get(20589),
							lastName,
							StringTable.Get(162692),
							seatButton.Text.ToString(),
							StringTable.Get(162729),
							bookingTypeText,
							StringTable.Get(162766),
							info1,
							StringTable.Get(162803),
							info2,
							StringTable.Get(162840),
							selectedInfo,
							StringTable.Get(162877),
							info4,
							StringTable.Get(162914),
							info5,
							StringTable.Get(162951),
							otherName,
							StringTable.Get(20589),
							otherLastName,
							StringTable.Get(162988),
							otherInfo
						};
						detail = string.Concat(obj);
						// With the long-time setting on, the text is shown at once for a set
						// duration rather than waiting for the normal hover delay.
						if (SyteVel.ShowSeatDetailLongTime && detail != "")
						{
							btn_ToolTip.ToolTipIcon = (ToolTipIcon)NumberTable.Int(90014);
							btn_ToolTip.ToolTipTitle = ((bookingType == NumberTable.Int(90018)) ? StringTable.Get(163060) : StringTable.Get(163025));
							Point seatCenter = getSeatCenter(seatButton);
							btn_ToolTip.IsBalloon = (NumberTable.Int(90022) != 0);
							btn_ToolTip.RemoveAll();
							// The position is in form coordinates, shifted right of the seat's
							// centre by the button width.
							btn_ToolTip.Show(detail, this, seatCenter.X + seatButton.Width, seatCenter.Y, NumberTable.Int(90026));
						}
						else
						{
							btn_ToolTip.ToolTipIcon = (ToolTipIcon)NumberTable.Int(90030);
							btn_ToolTip.ToolTipTitle = ((bookingType == NumberTable.Int(90034)) ? StringTable.Get(163060) : StringTable.Get(163025));
							Point seatCenter2 = getSeatCenter(seatButton);
							btn_ToolTip.IsBalloon = (NumberTable.Int(90038) != 0);
							btn_ToolTip.RemoveAll();
							// This attaches the detail to the button, so it appears through the
							// normal hover handling.
							btn_ToolTip.SetToolTip(seatButton, detail);
						}
					}
				}
				// Returning here keeps the PNR path below from running for seats on this path.
				return;
			}
			try
			{
				pnrNoText = AppShared.SafeString(seatButton.Tag);
				if (pnrNoText == "" || pnrNoText == null)
				{
					return;
				}
				// If parsing fails, currentPnrNo is set to 0 and that value is compared next.
				int.TryParse(pnrNoText, out currentPnrNo);
				if (currentPnrNo == NumberTable.Int(90042))
				{
					try
					{
						string seatNo = seatButton.Text;
						seatNo = AppShared.CleanSeat(seatNo);
						int seatIndex = NumberTable.Int(90046);
						// The loop stops on the first matching seat, and seatIndex counts the
						// non-matching steps before it, giving the matching position in the
						// parallel arrays.
						for (int i = NumberTable.Int(90050); i < passengerSeatNos.Length; i += NumberTable.Int(90058))
						{
							if (seatNo == passengerSeatNos[i])
							{
								break;
							}
							seatIndex += NumberTable.Int(90054);
						}
						// The first-name and last-name arrays are read with the same seatIndex, so
						// their order must follow passengerSeatNos.
						string firstNameList = passengerFirstNames[seatIndex];
						char[] separator = new char[1]
						{
							(char)NumberTable.Int(90070)
						};
						// Each entry holds several name parts joined by one separator character,
						// and fixed positions are picked from the result.
						string[] firstNames = firstNameList.Split(separator);
						string lastNameList = passengerLastNames[seatIndex];
						char[] separator2 = new char[1]
						{
							(char)NumberTable.Int(90082)
						};
						string[] lastNames = lastNameList.Split(separator2);
						btn_ToolTip.ToolTipIcon = (ToolTipIcon)NumberTable.Int(90086);
						btn_ToolTip.ToolTipTitle = StringTable.Get(163097);
						string hint = "";
						hint = string.Concat(new string[6]
						{
							hint,
							StringTable.Get(163158),
							firstNames[NumberTable.Int(90106)].ToUpper(),
							StringTable.Get(27076),
							firstNames[NumberTable.Int(90118)].ToUpper(),
							StringTable.Get(147518)
						});
						hint = hint + StringTable.Get(163211) + firstNames[NumberTable.Int(90126)] + StringTable.Get(147518);
						hint = string.Concat(new string[6]
						{
							hint,
							StringTable.Get(163232),
							lastNames[NumberTable.Int(90146)].ToUpper(),
							StringTable.Get(163255),
							lastNames[NumberTable.Int(90158)].ToUpper(),
							StringTable.Get(147518)
						});
						hint += StringTable.Get(163282);
						// Any exception in these array reads falls into the empty catch below, and
						// the hover goes on without this hint.
						btn_ToolTip.SetToolTip(seatButton, hint);
					}
					catch
					{
					}
				}
				else
				{
					// All other PNR values are handled by that method, which takes the raw Tag
					// text.
					ShowBookingInfoByCustomerRow(seatButton, pnrNoText);
				}
			}
			catch (Exception ex)
			{
				// Any other exception is logged with its full text and does not reach the caller.
				AppShared.SetErrorLog(StringTable.Get(147135) + ex.ToString());
			}
		}
	}
}
