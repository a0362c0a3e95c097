/*
 * Keyboard handlers for the booking form that move focus between its fields, mostly on arrow keys,
 * Enter, Tab, F10 and F3. Most of them set IsFocusBack to true before calling Focus. The
 * booking-type handler picks the next field from whichever option panels are visible, and when
 * BookingTypeFocuse is non-zero it first checks a shared stop-booking table for the current route,
 * time, date and type. The destination handler filters dt_To by the chosen source city, may
 * prefill agent contact fields, and starts one of two background workers to show an agent balance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Web.Security;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using System.Data.Odbc;
using ICSharpCode.SharpZipLib.Zip;
using System.Management;
using System.Linq;
using Newtonsoft.Json;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
		/// <summary>
		/// F10 moves to the first relevant detail field for the chosen booking type; Enter, handled
		/// separately below, goes to the route-time count combo.
		/// </summary>
		void CmbBookingType_KeyDown(object sender, KeyEventArgs e)
        {
			if(e.KeyCode == Keys.F10){
							
				IsFocusBack = true;
				
				// For a selected booking-type value of 8, the agent's booked seats are filled
				// first. Application.DoEvents lets the form handle pending messages, such as
				// repaints, before focus moves.
				if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 8) {
					FillBookedSeatForAgent();
					Application.DoEvents();
				}

				int BookingTypeID = AppShared.ConvertToInt32(cmbBookingType.SelectedValue);

				// The if/else order sets priority, so the first visible panel in the chain gets
				// focus. In this branch the Phone and Agent cases follow the setting row's booking
				// type, not the combo's value.
				if (BookingTypeFocuse == 0) {
					// A Phone setting wins over every panel. Selecting the whole phone text means
					// typing replaces it.
					if (oItsBookingSettingRow.BTM_BookingTypeID == AppShared.BookingType.Phone) {
						txtAgentPhoneNo.Focus();
						txtAgentPhoneNo.SelectionStart = 0;
						txtAgentPhoneNo.SelectionLength = txtAgentPhoneNo.Text.Length;
					} else if (panelGovtWelfare.Visible) {
						cmbGovtWelfarePassType.Focus();
					} else if (panelBranch.Visible) {
						cmbBranchName.Focus();
					} else if (pnlIsRoundBtnOption.Visible) {
						btnIsRoundSingleJournye.Focus();
					} else if (pnlSingleDouble.Visible) {
						btnSingleSeatBlock.Focus();
					}
					else if (pnlTwinSingleDouble.Visible) {
						btnSingleDouble_1X1_4.Focus ();
					} else if(pnlAC.Visible){
						cmbBranchAC.Focus();
					} else if(pnlOwner.Visible){
						cmbBranchOwner.Focus();
						txtAgentPhoneNo.SelectionStart = 0;
						txtAgentPhoneNo.SelectionLength = txtAgentPhoneNo.Text.Length;
					} else if (oItsBookingSettingRow.BTM_BookingTypeID == AppShared.BookingType.Phone && panelAgent.Visible) {
						cmbAgentName.Focus ();
					} else if (oItsBookingSettingRow.BTM_BookingTypeID == AppShared.BookingType.Agent && panelAgent.Visible) {
						// For an Agent setting, the agent combo is set to the setting's WCM_ID.
						// The selection-changed handler is then called directly, so dependent
						// fields update as if the user had picked that agent.
						cmbAgentName.SelectedValue = oItsBookingSettingRow.WCM_ID.ToString ();
						cmbAgentName_SelectedIndexChanged (cmbAgentName, new EventArgs ());
						txtAgentPhoneNo.Focus ();
						txtAgentPhoneNo.SelectionStart = 0;
						txtAgentPhoneNo.SelectionLength = txtAgentPhoneNo.Text.Length;
					} else {
						txtAgentDiscountAmt.Focus();
					}
				} else {
					// When BookingTypeFocuse is non-zero, the stop list is checked before any
					// focus move. The table is copied so that setting a RowFilter does not change
					// the view of the shared ITSDatabase table.
					if (ITSDatabase.dt_BookingTypeStopBooking.Rows.Count > 0) {
						try {
							DataTable dtBookingTypeStopBooking = ITSDatabase.dt_BookingTypeStopBooking.Copy ();
							// Matches the CM_CityID column against the route's RM_RouteID, plus
							// route time, journey date as yyyy-MM-dd, and the numeric booking
							// type. For example, route 12, time 3 and type 2 give "CM_CityID='12'
							// and RT_RouteTimeID='3' and TD_JourneyDate='…' and BTM_BookingTypeID
							// = 2".
							dtBookingTypeStopBooking.DefaultView.RowFilter = "CM_CityID='" + AppShared.SafeString (oRouteRow.RM_RouteID) + "' and RT_RouteTimeID='" + AppShared.SafeString (oRouteRow.RT_RouteTimeID) + "' and TD_JourneyDate='" + oRouteRow.JM_JourneyStartDate.ToString ("yyyy-MM-dd") + "' and BTM_BookingTypeID = " + AppShared.SafeString (BookingTypeID);
							dtBookingTypeStopBooking = dtBookingTypeStopBooking.DefaultView.ToTable ();
							// Any matching row blocks this type: a warning is shown, focus stays
							// on the booking type, and the method returns without moving on.
							if (dtBookingTypeStopBooking.Rows.Count > 0) {
								ZalviRen.Show ("Booking type " + cmbBookingType.Text + " stop booking for today.", "Bus", ZalviRen.MessageIcon.Warning);
								cmbBookingType.Focus ();
								return;
							}
						} catch (Exception excep) {
							AppShared.SetErrorLog ("Booking stop error in ManageView" + excep.ToString ());
						}
					}
					// Same order as the chain above, minus the leading Phone case. Here the agent
					// combo gets focus whenever its panel is visible, whatever the setting's type.
					if (panelGovtWelfare.Visible) {
						cmbGovtWelfarePassType.Focus();
					} else if (panelBranch.Visible) {
						cmbBranchName.Focus();
					} else if (pnlIsRoundBtnOption.Visible) {
						btnIsRoundSingleJournye.Focus();
					} else if (pnlSingleDouble.Visible) {
						btnSingleSeatBlock.Focus();
					} else if ( pnlTwinSingleDouble.Visible) { 
						btnSingleDouble_1X1_4.Focus ();
					} else if (pnlAC.Visible) {
						cmbBranchAC.Focus ();
					} else if (pnlOwner.Visible) {
						cmbBranchOwner.Focus ();
						txtAgentPhoneNo.SelectionStart = 0;
						txtAgentPhoneNo.SelectionLength = txtAgentPhoneNo.Text.Length;
					} else if (panelAgent.Visible) {
						cmbAgentName.Focus ();
					} else {
						txtAgentDiscountAmt.Focus ();
					}
				}
			}
            // Checked independently of F10, so it runs whatever happened above.
            if (e.KeyCode == Keys.Enter)
            {
                IsFocusBack = true;
                cmb_RouteTimeCount.Focus();
            }
        }

		/// <summary>
		/// Right goes forward to the source combo and Left goes back to the booking type.
		/// </summary>
		void CmbTravelDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                IsFocusBack = true;
                cmb_From.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                IsFocusBack = true;
                cmbBookingType.Focus();
            }
        }

		/// <summary>
		/// Tab jumps to the branch user combo, and Right returns to the booking type.
		/// </summary>
		void CmbRouteTimeCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                IsFocusBack = true;
                cmbBranchUser.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                IsFocusBack = true;
                cmbBookingType.Focus();
            }
        }

        void CFrom_KeyDown(object sender, KeyEventArgs e)
        {
            // A "Select" placeholder in the agent list blocks moving on. Otherwise commission gets
            // focus only when it is both enabled and visible, and the discount field is the
            // fallback.
            if (e.KeyCode == Keys.Enter)
            {
                IsFocusBack = true;
                if (cmb_AgentList.Text.Contains("Select"))
                {
					ZalviRen.Show("Please select from.", "Bus", ZalviRen.MessageIcon.Warning);
                    cmb_AgentList.Focus();
                }
                else if (!txtAgentCommision.Enabled || !txtAgentCommision.Visible)
                {
                    txtAgentDiscountAmt.Focus();
                }
                else
                {
                    txtAgentCommision.Focus();
                }
            }
            // Left rebinds the agent list to the full dt_AgentList, showing addresses and keyed by
            // WCM_ID, clears the agent code, and moves back to the AC combo.
            if (e.KeyCode == Keys.Left)
            {
                IsFocusBack = true;
                cmb_AgentList.DataSource = dt_AgentList;
                cmb_AgentList.DisplayMember = "WCM_Address";
                cmb_AgentList.ValueMember = "WCM_ID";
                txtAgentCode.Text = "";
                cmbBranchAC.Focus();
            }
        }

		void CTo_KeyDown(object sender, KeyEventArgs e)
        {
			// The balance panel is hidden on every key press. It shows again only if a background
			// worker started below brings it back.
			panel_AgentBalance.Visible = false;
            if (e.KeyCode == Keys.Tab)
            {
                IsFocusBack = true;
                if (cmb_From.Text.Contains("Select"))
                {
                    ZalviRen.Show("Please select from.", "Bus", ZalviRen.MessageIcon.Warning);
                    cmb_From.Focus();
                }
                else
                {
                    // Works on a copy of dt_To filtered to rows whose FK_CMID equals the selected
                    // source value. Only the first matching row is read.
                    DataTable dtTo = dt_To.Copy();
                    if (dtTo.Rows.Count > 0)
                    {
                        dtTo.DefaultView.RowFilter = "FK_CMID=" + AppShared.ConvertToInt32(cmb_From.SelectedValue);
                        dtTo = dtTo.DefaultView.ToTable();
                        if (dtTo.Rows.Count > 0)
                        {
                            // Prefill needs BookingTypeFocuse zero and the company setting, and
                            // only touches empty fields, so values already typed are kept. The
                            // same phone number goes into both phone and mobile.
                            if (BookingTypeFocuse == 0 && ITSCompanySetting.OS_AllowFillAgentDetail)
                            {
                                if (AppShared.SafeString(txtAgentPhoneNo.Text.Trim()) == "")
                                {
                                    txtAgentPhoneNo.Text = AppShared.SafeString(dtTo.Rows[0]["WCM_PhoneNo"]);
                                    txtAgentMobNo.Text = AppShared.SafeString(dtTo.Rows[0]["WCM_PhoneNo"]);
                                }
                                if (AppShared.SafeString(txtAgentAddress.Text.Trim()) == "")
                                {
                                    txtAgentAddress.Text = AppShared.SafeString(dtTo.Rows[0]["WCM_Address"]);
                                }
                            }
                            // DSEB is detected from either the agent type or the welfare type. A
                            // worker is started only when idle, so a key press while it is busy
                            // skips the lookup rather than queuing it.
                            if (AppShared.SafeString(dtTo.Rows[0]["WCM_AgentType"]) == "DSEB" || AppShared.SafeString(dtTo.Rows[0]["WCM_WelfareType"]) == "DSEB")
                            {
                                if (!bgwHelpAndDsebTicket.IsBusy)
                                {
                                    bgwHelpAndDsebTicket.RunWorkerAsync(dtTo);
                                }
                            }
                            else if (SyteVel.OS_IsShowAgentPendingAmount && AppShared.SafeString(dtTo.Rows[0]["WCM_WelfareType"]) == "Agent")
                            {
                                if (!bgwAgentPendingAmount.IsBusy)
                                {
                                    bgwAgentPendingAmount.RunWorkerAsync(dtTo);
                                }
                            }
                            else
                            {
                                panel_AgentBalance.Visible = false;
                            }
                        }
                    }
                    // Focus goes to payment type whether or not a destination row matched.
                    cc_BookingPaymentType.Focus();
                }
            }
            // F3 clears the agent code and jumps to the welfare pass type.
            if (e.KeyCode == Keys.F3)
            {
                IsFocusBack = true;
                txtAgentCode.Text = "";
                cmbGovtWelfarePassType.Focus();
            }
        }

		/// <summary>
		/// These arrow handlers move focus without setting IsFocusBack, unlike most others here.
		/// </summary>
		void BookingPaymentType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                txtRemarks.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                cmbBookingType.Focus();
            }
        }

		/// <summary>
		/// Left goes to the discount amount, and Right goes to the payment type.
		/// </summary>
		void TxtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                 txtAgentDiscountAmt.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                 cc_BookingPaymentType.Focus();
            }
        }

		/// <summary>
		/// Up goes to the company name, and Left goes to the branch combo.
		/// </summary>
		void CbMoreOption_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                IsFocusBack = true;
                txtCompanyName.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                IsFocusBack = true;
                cmbBranchName.Focus();
            }
        }

		void CmbAgentName_KeyDown(object sender, KeyEventArgs e)
        {
            // The reference number field gets focus only when visible; otherwise focus goes
            // straight to the discount amount.
            if (e.KeyCode == Keys.Right)
            {
                if (txtRefNo.Visible)
                {
                    txtRefNo.Focus();
                }
                else
                {
                    txtAgentDiscountAmt.Focus();
                }
            }
            if (e.KeyCode == Keys.Left)
            {
                cmbBookingType.Focus();
            }
        }

		/// <summary>
		/// Right goes on to the agent list, and Left goes back to the booking type.
		/// </summary>
		void CmbGovtWelfarePassType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                cmb_AgentList.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                cmbBookingType.Focus();
            }
        }

        void CmbPickUpPoint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // A "Select" placeholder shows a warning and keeps focus on the pickup point,
                // skipping the rebind below.
                if (cmbPickUpPoint.Text.Contains("Select"))
                {
                    ZalviRen.Show("Please select pickup point.", "Bus", ZalviRen.MessageIcon.Warning);
                    IsFocusBack = true;
                    cmbPickUpPoint.Focus();
                    return;
                }
                // This combo's own list is rebound to the full city table, which resets the
                // selection (the pickup list of cmbPickUpPoint is left alone). The chosen value is
                // saved first and put back afterwards. If nothing was chosen, the first item is
                // taken when the list has any.
                object selectValue = CmbPickUpPoint.SelectedValue;
                CmbPickUpPoint.DataSource = dt_From;
                CmbPickUpPoint.DisplayMember = "CM_CityName";
                CmbPickUpPoint.ValueMember = "CM_CityID";
                if (selectValue != null)
                {
                    CmbPickUpPoint.SelectedValue = selectValue;
                }
                else if (CmbPickUpPoint.Items.Count > 0)
                {
                    CmbPickUpPoint.SelectedIndex = 0;
                }
                IsFocusBack = true;
                CmbDropPoint.Focus();
            }
            // Right skips ahead to the email address field.
            if (e.KeyCode == Keys.Right)
            {
                IsFocusBack = true;
                txtEmailAddress.Focus();
            }
        }
    }
}
