/*
 * Builds and shows the customer-information tooltip for a seat button on the booking form.
 * showToolTip filters the form's seat-detail table to one tour, narrows it to one customer's
 * passengers when a seat match is found, and formats each passenger row as text. When
 * SyteVel.ShowSeatDetailLongTime is set, the text is shown as a timed balloon placed with
 * PositionPanel. Otherwise it is attached as an ordinary tooltip. PositionPanel also moves pnlTT
 * beside the button within the Top2..Bottom2 band.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using System.Xml.XPath;

namespace TelsaRio
{
	#region Booking
	public partial class ITSBooking : System.Windows.Forms.Form
	{
		private void showToolTip(Control ctrl, string tourid)
		{
			try
			{
				string strTooltip = "";
				DataTable dt = new DataTable();
				bool bShowTripTime = false;
				string rebookseat = ctrl.Text;
				rebookseat = AppShared.CleanSeat(rebookseat);
				// Works on a copy of dtSeatDetail's current view, so the filters below never
				// change the form's own table or view.
				dt = dtSeatDetail.DefaultView.ToTable();
				//add for booking display 
				if (dt.Rows.Count > 0)
				{
					// Single quotes in the tour id are doubled so the RowFilter literal stays
					// valid.
					dt.DefaultView.RowFilter = @"TourID = '" + (tourid ?? "").Replace("'", "''") + @"'";
				}
				dt = dt.DefaultView.ToTable();

				DataTable dtRE = dt.Copy();

				int CusID = 0;

				if (dtRE.Rows.Count > 0)
				{
					// Seeds CusID from the first row of the tour; the loop below overwrites it for
					// each row it checks.
					CusID = AppShared.ConvertToInt32(dtRE.Rows[0]["CustomerID"]);
				}


				foreach (DataRow rw in dt.Rows)
				{
					string firstname = AppShared.SafeString(rw["FirstName"]);
					string lastname = AppShared.SafeString(rw["Surname"]);
					string SeatNo = AppShared.SafeString(rw["SeatNo"]);
					string[] x = SeatNo.Split('/');


					// CusID becomes the smaller of CustomerID and PaxSeq, e.g. CustomerID 12 with
					// PaxSeq 3 gives 3, and this value is used for both filters below.
					CusID = AppShared.ConvertToInt32(rw["CustomerID"]);
					if (CusID > AppShared.ConvertToInt32(rw["PaxSeq"]))
					{
						CusID = AppShared.ConvertToInt32(rw["PaxSeq"]);
					}


					string[] QY = { "" };

					dtRE = dt.Copy();

					// Looks up rows for the same passenger name under CusID; the first match's
					// SeatNo is split on '/' for comparison with this row's seats.
					dtRE.DefaultView.RowFilter = "FirstName = '" + firstname.Replace("'", "''") + "' and Surname = '" + lastname.Replace("'", "''") + "' and CustomerID = " + CusID;
					dtRE = dtRE.DefaultView.ToTable();


					if (dtRE.Rows.Count > 0)
					{
						string wqw = AppShared.SafeString(dtRE.Rows[0]["SeatNo"]);
						QY = wqw.Split('/');

					}




					bool bExitSave = false;


					// Seat parts are compared case-insensitively, and only a non-empty pair counts
					// as a match, so blank parts from a trailing '/' are ignored.
					foreach (string xx in x)
					{
						foreach (string QWQ in QY)
						{
							if (xx.ToUpper() == QWQ.ToUpper())
							{

								if (xx != "")
								{
									if (QWQ != "")
									{
										bExitSave = true;
										break;
									}
								}
							}

						}


						if (bExitSave)
						{
							break;
						}
					}



					if (bExitSave)
					{


						// On the first match, the result is narrowed to that tour and CustomerID =
						// CusID, and the scan stops; with no match, every row of the tour is
						// shown.
						dt = dtSeatDetail.DefaultView.ToTable();
						if (dt.Rows.Count > 0)
						{
							dt.DefaultView.RowFilter = @"TourID = '" + (tourid ?? "").Replace("'", "''") + @"' and CustomerID = " + CusID + "";
						}
						dt = dt.DefaultView.ToTable();

						break;

					}






				}




				//ended for booking display 



				try
				{


					// A newline in the button text turns on the trip-time and waitlist notes.
					bShowTripTime = ctrl.Text.Contains("\n");

				}
				catch
				{
				}

				// The "Booked by" header is added only when at least one row remains.
				if (dt.Rows.Count > 0 && strTooltip == "")
				{
					strTooltip = "Booked by " + AppShared.BookedByString + "\n";
				}

				for (int Times = 0; Times < dt.Rows.Count; Times++)
				{
					string strTemp;
					strTemp = "Code: " +
						AppShared.SafeString(dt.Rows[Times]["SeatNo"]) + "-";
					string firstname = AppShared.SafeString(dt.Rows[Times]["FirstName"]).ToUpper().ToUpper();
					string othername = AppShared.SafeString(dt.Rows[Times]["OtherName"]);
					double Amount = AppShared.ConvertToDouble(dt.Rows[Times]["Amount"]);
					string tripTime = AppShared.SafeString(dt.Rows[Times]["TripTime"]);

					double IsBorder = 0;
					double AtGate = 0;
					string tPrefix = "";

					// The border, gate and prefix columns are read only when the table has them,
					// and default to 0 or empty otherwise.
					if (dt.Columns.Contains("IsBorder"))
					{
						IsBorder = AppShared.ConvertToDouble(dt.Rows[Times]["IsBorder"]);

					}
					if (dt.Columns.Contains("IsAtGate"))
					{
						AtGate = AppShared.ConvertToDouble(dt.Rows[Times]["IsAtGate"]);

					}
					if (dt.Columns.Contains("TPrefix"))
					{
						tPrefix = AppShared.SafeString(dt.Rows[Times]["TPrefix"]);

					}
					// With several passengers each gets a numbered line ("1 - ", "2 - "); a single
					// passenger gets " - " plus the red waitlist note when bShowTripTime is set.
					if (dt.Rows.Count > 1)
					{
						if (strTooltip != "")
						{
							strTooltip += "\n";
						}
						strTooltip = strTooltip +
						               (Times + 1) +
						               " - " + AppShared.SafeString(dt.Rows[Times]["FirstName"]).ToUpper() +
						               " " + AppShared.SafeString(dt.Rows[Times]["Surname"]).ToUpper();
					}
					else
					{
						if (Times != 0)
						{
							strTooltip += "\n";
						}
						string waitlist = @"<font color=FF0000>Tour Booked Instead as per WAITLIST</font>";
						if (bShowTripTime == false)
						{

							waitlist = "";
						}
						strTooltip = strTooltip + " - " + AppShared.SafeString(dt.Rows[Times]["FirstName"]).ToUpper() + " " + AppShared.SafeString(dt.Rows[Times]["Surname"]).ToUpper() + waitlist;
					}

					if (tripTime != "")
					{
						if (bShowTripTime == true)
						{
							strTooltip = strTooltip + "[" + tripTime + "]";

						}
					}

					if (firstname != "")
					{
						strTooltip = strTooltip + "\n" + "Given Name: " + firstname;
					}

					if (othername != "")
					{
						strTooltip = strTooltip + "\n" + "Other Name: " + othername;
					}

					strTooltip = strTooltip + "\n" + strTemp;

					// A positive IsBorder shows gate, border and amount together, each with two
					// decimals, e.g. 12.5 becomes "12.50".
					if (IsBorder > 0)
					{
						strTooltip = strTooltip + "\n" + "At Gate: " + AtGate.ToString("0.00") + " Border: " + IsBorder.ToString("0.00") + " Amount: " + Amount.ToString("0.00");
					}
					else
					{
						strTooltip = strTooltip + "\n" + "Amount: " + Amount.ToString("0.00");
					}

					strTooltip = strTooltip + "\n" + "Title: " + AppShared.SafeString(dt.Rows[Times]["Title"]).ToUpper();

					DateTime dtt;



					try
					{
						// If DOB cannot be converted to a date, the raw value is shown instead.
						dtt = Convert.ToDateTime(dt.Rows[Times]["DOB"]);
						strTooltip = strTooltip +
									"\n" + "DOB: " + dtt.ToString("dddd, dd MMMM yyyy") + " - " + dtt.ToShortTimeString();

					}
					catch
					{
						strTooltip = strTooltip +
									"\n" + "DOB: " + AppShared.SafeString(dt.Rows[Times]["DOB"]);

					}

					strTooltip = strTooltip +
						            "\n" + "Gender: " + AppShared.SafeString(dt.Rows[Times]["Gender"]).ToUpper();

					strTooltip = strTooltip + (AppShared.SafeString(dt.Rows[Times]["EmbarkPoint"]) == "" ? "" : @"
From: " + AppShared.SafeString(dt.Rows[Times]["EmbarkPoint"]));

					if (AppShared.SafeString(dt.Rows[Times]["Nationality"]) != "")
					{
						strTooltip = strTooltip +
							            "\n" + "Nationality: " + AppShared.SafeString(dt.Rows[Times]["Nationality"]);
					}
					if (AppShared.SafeString(dt.Rows[Times]["Age"]) != "")
					{
						strTooltip = strTooltip +
							            "\n" + "Age: " + AppShared.SafeString(dt.Rows[Times]["Age"]);
					}
					if (tPrefix != "")
					{
						strTooltip = strTooltip +
							            "\n" + tPrefix;
					}
					if (AppShared.SafeString(dt.Rows[Times]["PassNo"]) != "")
					{
						strTooltip = strTooltip + "\n" + "Passport: " + AppShared.SafeString(dt.Rows[Times]["PassNo"]);
					}

					strTooltip = strTooltip + "\n" + "Pax Seq: " + AppShared.SafeString(dt.Rows[Times]["PaxSeq"]);

					// A blank line separates passengers, with none after the last.
					if (Times != dt.Rows.Count - 1)
					{
						strTooltip += "\n";
					}




				}

				if (SyteVel.ShowSeatDetailLongTime)
				{
					if (strTooltip != "")
					{
						btn_ToolTip.ToolTipIcon = ToolTipIcon.Info;
						btn_ToolTip.ToolTipTitle = "Customer Information";


						// The balloon is placed just right of the button's top-left corner and
						// stays up for 15000 ms; RemoveAll first clears any tooltip already
						// attached.
						Point pnt = PositionPanel(ctrl as Button);

						btn_ToolTip.IsBalloon = true;
						btn_ToolTip.RemoveAll();
						btn_ToolTip.Show(strTooltip, this, pnt.X + ctrl.Width, pnt.Y, 15000);
						return;
					}
				}
				btn_ToolTip.ToolTipIcon = ToolTipIcon.Info;
				btn_ToolTip.ToolTipTitle = "Customer Information";
				// Without the long-display setting, the text is attached to the control and
				// appears on hover; any exception above is swallowed by the outer catch.
				btn_ToolTip.SetToolTip(ctrl, strTooltip);
			}
			catch
			{
			}



		}
		/// <summary>
		/// Returns the button's top-left in form client coordinates and, as a side effect, moves
		/// pnlTT to its left while the mouse is in the button, otherwise to its right.
		/// </summary>
		private Point PositionPanel(Button ParentBtn)
		{
			Point pnt = ParentBtn.FindForm().PointToClient(ParentBtn.Parent.PointToScreen(ParentBtn.Location));
			int Top = 0;
			if (bMouseInButton)
			{

				// The panel's top is raised by a quarter of its height here and by a third in the
				// other branch.
				Top = pnt.Y - pnlTT.Height / 4;
				////If the Tootip goes beyond the the visible screen

				if (Top < Top2)
				{
					Top = Top2;
				}
				else if (Top + pnlTT.Height > Bottom2)
				{
					// This sets Top to Bottom2 minus the panel height, e.g. pnt.Y 200, height 120,
					// Bottom2 250: Top 170 overflows to 290, so it becomes 130.
					Top -= Top + pnlTT.Height - Bottom2;
				}

				pnlTT.Location = new Point(pnt.X - (pnlTT.Width + 1), Top);
			}
			else
			{
				Top = pnt.Y - pnlTT.Height / 3;

				//If the Tootip goes beyond the the visible screen
				if (Top < Top2)
				{
					Top = Top2;
				}
				else if (Top + pnlTT.Height > Bottom2)
				{
					Top -= Top + pnlTT.Height - Bottom2;
				}

				pnlTT.Location = new Point(pnt.X + ParentBtn.Width + 1, Top);
			}
			return pnt;
		}
	}
	#endregion
}
