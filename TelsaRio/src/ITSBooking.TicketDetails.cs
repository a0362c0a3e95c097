namespace TelsaRio{
	using System;
	using System.Web;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using TelsaRio.Class;
	using System.Security.Cryptography;
	using System.Data.SqlClient;
	using System.Linq;
	public partial class ITSBooking : System.Windows.Forms.Form
	{
		/// <summary>
		/// Colours a control by focus event name. Only the exact strings "GotFocus" and "LostFocus"
		/// act, and any other value changes nothing. If sender is not a Control, the cast yields
		/// null and the property set throws into the empty catch, so nothing changes.
		/// </summary>
		private void SetFocusColor(object sender, string focusEvent)
		{
			try
			{
				System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;
				if (focusEvent == "GotFocus")
				{
					System.Drawing.Color backColor = default(System.Drawing.Color);
					System.Drawing.Color foreColor = default(System.Drawing.Color);
					backColor = System.Drawing.Color.Wheat;
					foreColor = System.Drawing.Color.Black;
					// A ComboBox gets WhiteSmoke on focus rather than Wheat, so it looks the same
					// whether or not it has focus.
					if (control is System.Windows.Forms.ComboBox)
					{
						backColor = System.Drawing.Color.WhiteSmoke;
						foreColor = System.Drawing.Color.Black;
					}
					control.BackColor = backColor;
					control.ForeColor = foreColor;
				}
				else if (focusEvent == "LostFocus")
				{
					// Losing focus also resets the form's cursor, whichever control lost it.
					this.Cursor = System.Windows.Forms.Cursors.Default;
					control.BackColor = System.Drawing.Color.WhiteSmoke;
					control.ForeColor = System.Drawing.Color.Black;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Marks seatTable in place and returns the same instance. Each row's LadiesSeat gets "(L)"
		/// when BDM_SeatStatusID is 1 and "(o)" otherwise. This only happens when at least one row
		/// has status 0; otherwise the table comes back unchanged.
		/// </summary>
		private System.Data.DataTable MarkLadiesSeats(System.Data.DataTable seatTable)
		{
			try
			{
				// The filter runs on a copy, so the caller's DefaultView keeps its own RowFilter.
				System.Data.DataTable availableSeats = seatTable.Copy();
				if (availableSeats.Rows.Count > 0)
				{
					availableSeats.DefaultView.RowFilter = "BDM_SeatStatusID = 0";
					availableSeats = availableSeats.DefaultView.ToTable();
				}
				if (availableSeats.Rows.Count > 0)
				{
					for (int i = 0; i < seatTable.Rows.Count; i += 1)
					{
						// The prefix is added, not replaced, so a second call on the same table
						// turns a value "X" into "(L)(L)X".
						if (AppShared.ConvertToInt32(seatTable.Rows[i]["BDM_SeatStatusID"]) == 1)
							seatTable.Rows[i]["LadiesSeat"] = "(L)" + seatTable.Rows[i]["LadiesSeat"];
						else
							seatTable.Rows[i]["LadiesSeat"] = "(o)" + seatTable.Rows[i]["LadiesSeat"];
					}
				}
			}
			catch (System.Exception ex)
			{
				// On an exception, rows already prefixed stay prefixed, and the partly marked
				// table is still returned.
				AppShared.SetErrorLog("Error @ MarkLadiesSeats : " + ex.ToString());
			}
			return seatTable;
		}
		/// <summary>
		/// Loads a saved ticket into the form. With askToRebook, a Yes answer applies only the
		/// transaction mode and the booking-number fields and skips the rest. A No answer returns
		/// before any ticket field is applied.
		/// </summary>
		private void FillTicketDetails(bool askToRebook, string message, TelsaRio.Class.Properties.PROP_SaveTicket ticket)
		{
			bool loadTicket = true;
			#region Modeling of stage.
			if (askToRebook)
			{
				// A non-empty message is shown on its own line above the question.
				if (ZalviRen.Show((message != "" ? message + "\r\n" : "") + "Do you want to change Boarding/Dropping Points and check availability?", "ITS", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
				{
					#region For multi booking check.
					loadTicket = false;
					SetSaveEnabled(false);
					cb8eec98b726dc785140d9df4d0acf9a6(false, false);

					// Reset Previous Tag View.
					ResetPreviousTagView();
					#endregion For multi booking check.

					#region For rebooking.
					cb0b9c800fb314b585b22270f822c08cd();
					#endregion For rebooking.
				}
				else
				{
					// This branch returns early, so transactionMode keeps its previous value.
					FetchPointRate(); //----- Added to fetch point Rate at Modify mode
					c307de24707fd83cabdc2f4f6bf96e8a7();

					#region For rebooking.
					pnlSeats.Controls.Clear();
					pnlSeatsMulti.Controls.Clear();
					#endregion For rebooking.

					#region For checking multi booking availability.
					loadTicket = true;
					#endregion For checking multi booking availability.

					// FocusComboOnEnter is handed a synthetic Enter key press for the route-time
					// combo.
					FocusComboOnEnter(cmb_RouteTimeCount, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
					return;
				}
			}
			#endregion Modeling of stage.
			transactionMode = ticket.TranType;
			if(ticket.TranType == AppShared.TransactionType.Booking)
			{
				c10b3a9e37107045aea62ec189d11b82e.Text=ticket.JM_PNRNO.ToString();
				c2ea7ff15e62dd24704036b50d6f912cc.Text = c10b3a9e37107045aea62ec189d11b82e.Text;
				cc623bf22c5d1f3601ed0f2f27bab6c00.Visible=true;
				c7092c28e0bb9f6d256590af2beb14b63.Visible=true;
			}
			if(loadTicket)
			{
				ced0e3fea6ace2167feca21729f26436e.Text = ticket.JM_TotalPassengers.ToString();
				// The seat array is sized by passenger count. In Edit mode it is filled from
				// JM_SeatList up to that count, so 3 passengers with "A1,A2" give "A1", "A2" and
				// null. Other modes replace it with the raw split, whose length follows the list.
				this.c3a2ae31e4bdea3abc1ffca130cb2d6f2 = new string[ticket.JM_TotalPassengers];
				if(ticket.TranType == AppShared.TransactionType.Edit && loadTicket != false)
				{
					if(!string.IsNullOrEmpty(ticket.JM_SeatList))
					{
						string[] splitText = ticket.JM_SeatList.Split(Convert.ToChar(","));
						for(int i=0, loopTo = Math.Min(splitText.Length, ticket.JM_TotalPassengers); i<loopTo; i += 1)
						{
							this.c3a2ae31e4bdea3abc1ffca130cb2d6f2[i] = splitText[i];
						}
					}
				}
				else
					this.c3a2ae31e4bdea3abc1ffca130cb2d6f2 = ticket.JM_SeatList.ToString().Split(',');
				#region "Addtional MYTRIP Functionaility "
				//To avoid bookings through MYTRIP with no names
				//Begin MYTRIP
				ccb1a625f8dcd87c9d8e770680f792929.Text = ticket.JM_PassengerName;
				cd3aa8053f2cda46330376264ca49bf3c.Text = ticket.JM_Phone1;
				cddd13e2c872c66f2ac38ffde5542ad7f.Text = ticket.JM_Phone2;
				c886f00ed8bd72b0044fad0ba8cef849b.Text = ticket.RM_ACSeatRate.ToString();
				c684c50b5796039b57cda93f9c2dbad77.Text = ticket.RM_ACSleeperRate.ToString();
				c97305c24bc034428b12ec2e3ec055fe9.Text = ticket.RM_ACSlumberRate.ToString();
				cfd37a142f914ce5e13e843f9293e6275.Text = ticket.RM_NonACSeatRate.ToString();
				ce87f1e114c80737769d9dc3fd3d219e0.Text = ticket.RM_NonACSleeperRate.ToString();
				c633dc173cfe8716ef6406bb2fb7ed290.Text = ticket.RM_NonAcSlumberRate.ToString();
				//End MYTRIP
				#endregion
				cmbBookingType.SelectedValue = ticket.BTM_BookingTypeID;
				// Each booking type fills only its own controls. A type not listed here leaves
				// them as they were.
				if((int)ticket.BTM_BookingTypeID ==System.Convert.ToInt32(AppShared.BookingType.Agnt) || (int)ticket.BTM_BookingTypeID ==System.Convert.ToInt32(AppShared.BookingType.Operator))
				{
					this.c93fa872a5203a2b3ebf7054f30cc4d7f.SelectedValue = ticket.ABI_AgentCityID;
					this.cec1f85beffcd589cb355b5847ff7751b.SelectedValue = ticket.AM_AgentID;
					cb1e3068c35e63ebfef7b27c2a95d62b8.Text = ticket.ABI_TicketNo;
				}
				else if((int)ticket.BTM_BookingTypeID ==System.Convert.ToInt32(AppShared.BookingType.Branch))
				{
					this.cmbBranchName.SelectedValue = ticket.BBI_BM_BranchID;
					this.cmbBranchUser.SelectedValue = ticket.BBI_UM_UserID;
					c78f14fb50da1e3071a30aa1cf19b37d0.Text = ticket.BBI_TicketNo;
				}
				else if((int)ticket.BTM_BookingTypeID ==System.Convert.ToInt32(AppShared.BookingType.OnlTik))
				{
					this.c430162dd787f51c7f09ec67e5c89a9d7.SelectedValue = ticket.ABI_AgentCityID;
					this.c04812b026418a0491457d761566efef1.SelectedValue = ticket.AM_AgentID;
				}
				else if((int)ticket.BTM_BookingTypeID ==System.Convert.ToInt32(AppShared.BookingType.Paytm)) //Paytm
				{
					this.c0b18d3edd5f523e7f21c1fb3320e5240.SelectedValue = ticket.PH_TransStatus;
					this.c03131dde6863562bb2f36fb6961a2639.Text=ticket.PH_CardHolderName;
				}
				else if((int)ticket.BTM_BookingTypeID ==System.Convert.ToInt32(AppShared.BookingType.MYTRIP)) //MYTRIP
				{
					cbbc41a9d0d307a61894abee44ab9abf1.Text = ticket.PH_CardID;
				}
				suppressAutoTab = true;
				SelectAllText(ced0e3fea6ace2167feca21729f26436e, new System.EventArgs());
				// MultiBook 0 unchecks the multi box and uses the single-seat panel. Any other
				// value checks it and uses the multi panel.
				if(ticket.MultiBook == 0)
				{
					cd441d5727eef1261333141ec2e50a891.Checked = false;
					pnlSeats = new System.Windows.Forms.Panel();
					pnlSeats = ticket.Pnl_Seats;
					prevControlValue = ticket.PrevControlValue;
					FillSeatBoxes(this.prevControlValue, pnlSeats);
				}
				else if(ticket.MultiBook == 1)
				{
					cd441d5727eef1261333141ec2e50a891.Checked = true;
					pnlSeatsMulti = new System.Windows.Forms.Panel();
					pnlSeatsMulti = ticket.Pnl_Seats_Multi;
					this.prevControlValue = ticket.PrevControlValue;
					FillSeatBoxes(this.prevControlValue, this.pnlSeatsMulti);
				}
				else
				{
					cd441d5727eef1261333141ec2e50a891.Checked = true;
					this.pnlSeatsMulti = new System.Windows.Forms.Panel();
					pnlSeatsMulti = ticket.Pnl_Seats_Multi;
					this.prevControlValue = ticket.PrevControlValue;
					FillSeatBoxes(this.prevControlValue, this.pnlSeatsMulti);
				}
				SelectAllText(ced0e3fea6ace2167feca21729f26436e, new System.EventArgs());
				if(ticket.MultiBook == 0)
				{
					cd441d5727eef1261333141ec2e50a891.Checked = false;
					pnlSeats = new System.Windows.Forms.Panel();
					pnlSeats = ticket.Pnl_Seats;
					prevControlValue = ticket.PrevControlValue;
					FillSeatBoxes(this.prevControlValue, pnlSeats);
				}
				else if(ticket.MultiBook == 1)
				{
					cd441d5727eef1261333141ec2e50a891.Checked = true;
					this.pnlSeatsMulti = new System.Windows.Forms.Panel();
					pnlSeatsMulti = ticket.Pnl_Seats_Multi;
					this.prevControlValue = ticket.PrevControlValue;
					FillSeatBoxes(this.prevControlValue, this.pnlSeatsMulti);
				}
				else
				{
					cd441d5727eef1261333141ec2e50a891.Checked = true;
					this.pnlSeatsMulti = new System.Windows.Forms.Panel();
					this.pnlSeatsMulti = ticket.Pnl_Seats_Multi;
					this.prevControlValue = ticket.PrevControlValue;
					FillSeatBoxes(this.prevControlValue, this.pnlSeatsMulti);
				}
				ticketUniqueId = ticket.UniqueID.ToString();
				// For showing approved special remarks
				if(c27146eccbf4cf3a22fc75f9f90a05ac8.Checked && AppShared.UserRightsGA.GA_AllowSpecialRemarks)
				{
					c09f37c6e62ada3f1fdf73cbbdbb3308c.Text = ticket.JM_SpecialRemarks;
				}
				else
				{
					c09f37c6e62ada3f1fdf73cbbdbb3308c.Text = ticket.JM_Remarks;
				}
				txtEmailAddress.Text = ticket.JM_EmailID;
				cmbPickUpPoint.SelectedValue = ticket.PM_PickupID;
				CmbDropPoint.SelectedValue = ticket.DM_DropID;
				ResetPreviousTagView(); // Reset Previous Tag View.
			}
		}
	}
}
