/*
 * Creates or cancels a prebooking on the selected route and time, from a clickable label on the
 * booking form. The click handler checks the route and company, asks the user to confirm, then
 * calls ITSDatabase.InsertRouteTag. On success it flips is_btn_prebooked_true, updates the label
 * text and stopwatch, and shows or hides the indicator label. The mouse handlers only change the
 * cursor and tooltip.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using TelsaRio.Class;
using Newtonsoft.Json.Linq;
using System.Resources;

using TelsaRio.Class.Properties;
using System.Web;

namespace TelsaRio
{
	public partial class ITSBooking : System.Windows.Forms.Form
	{
        private void lbl_prebooked_Click(object sender, System.EventArgs e)
				{
					// A route or route-time ID of zero means no route is chosen, so the handler
					// returns before any database call.
					if (_CurBookingVars.RM_RouteID == 0 || _CurBookingVars.RT_RouteTimeID == 0) {
						ZalviRen.Show("Please select a valid route", "Info", ZalviRen.MessageIcon.Information);
						return;
					} else if (_CurBookingVars.CM_CompanyID != AppShared.Company_Id_Session){
						string TempMSG2 = "Please select the route from your company";
						ZalviRen.Show(TempMSG2, "Info", ZalviRen.MessageIcon.Information);
						return;
					}

			// isAdmin holds when the prebooking belongs to this branch but another user made it;
			// only then does the prompt name PreBookingNo as the one to be cancelled.
			bool isAdmin = (PreBooked_CompanyID > 0
				&& PreBooked_UserID > 0
				&& AppShared.Branch_Id == PreBooked_CompanyID
				&& AppShared.Branch_User_Id != PreBooked_UserID);

			string TempMSG = "";
			if(isAdmin) {
				if(PreBookingNo != "") 
					TempMSG = PreBookingNo + " will be cancelled. ";
			}
			TempMSG += "Do you want to " + (is_btn_prebooked_true ? "cancel" : "create") + " a Prebooking?";

			if(ZalviRen.Show(TempMSG, "Info", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes) {
				// A signed-in admin (Admin_User_Id above 0) holds the prebooking; otherwise the
				// branch user does.
				int UserId = 0;
				if (AppShared.Admin_User_Id == 0) {
					UserId = AppShared.Branch_User_Id;   
				} else if (AppShared.Admin_User_Id > 0) {
					UserId = AppShared.Admin_User_Id;
				} else {
					// A negative Admin_User_Id also falls back to the branch user.
					UserId = AppShared.Branch_User_Id;
				}

				string msg = "";
				// Action 2 cancels an active prebooking and 1 creates one. Any text returned in
				// msg is shown instead of the default success message.
				bool success = ITSDatabase.InsertRouteTag(
					_CurBookingVars.CM_CompanyID,
					_CurBookingVars.JM_JourneyStartDate.ToString("yyyy-MM-dd"),
					_CurBookingVars.RTM_FromCityID,
					_CurBookingVars.RM_RouteID,
					_CurBookingVars.RT_RouteTimeID,
					AppShared.Branch_Id,
					UserId, 
					(is_btn_prebooked_true == true ? 2 : 1), 
					out msg);

				if(success) {
							
					if(is_btn_prebooked_true) {
						lbl_PrebookingMsg.Text = "Prebooking";
						PreBooked_UserID = 0;
						PreBooked_CompanyID =0;
						PreBookingNo = "";
					} else lbl_PrebookingMsg.Text = "Prebook No.";

					if (msg != "")
						ZalviRen.Show(msg, "Info", ZalviRen.MessageIcon.Information);
					else 
						ZalviRen.Show("Booking is " + (is_btn_prebooked_true==true?"Cancelled":"created") + " successfully", "Info", ZalviRen.MessageIcon.Information);
					
					// On every success the stopwatch is reset and stopped, then restarted only if
					// a prebooking is now active, so it times from the latest creation.
					btn_prebooked_sw.Reset();
					btn_prebooked_sw.Stop();
					is_btn_prebooked_true = (is_btn_prebooked_true == true? false :true);
					if(is_btn_prebooked_true) {
						btn_prebooked_sw.Start();
					}

					lbl_PrebookingLoger.Visible = is_btn_prebooked_true;
					lbl_PrebookingLoger.BringToFront();
				}
			}
		}

		private void lbl_prebooked_MouseEnter(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Hand;
			btn_ToolTip.ToolTipIcon = ToolTipIcon.Info;
			btn_ToolTip.ToolTipTitle = "Info";
			btn_ToolTip.SetToolTip(this.lbl_PrebookingMsg, btn_ToolTip.ToolTipTitle);
		}

		private void lbl_prebooked_MouseLeave(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Default;
			// Empty text removes the tooltip that the mouse-enter handler set.
			btn_ToolTip.SetToolTip(this.lbl_PrebookingMsg, "");
		}
	}
}
