/*
 * Part of the booking form. It sets up the pending-amount fields and the booking button layout,
 * and it resets the data refresh timer. It also filters copies of the cached coach and route-time
 * tables to load the chosen route time, finds a pre-booking reference number, and shows live
 * character counts for passenger text boxes. setRouteRelatedInformation uses
 * blnBookingRouteTimeAlreadySelected as a gate: it clears the flag while it works and sets it
 * again only after a route-time row has been fully loaded.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Management;
using System.Security.Cryptography;
using CrystalDecisions.Shared;
namespace TelsaRio
{
	public partial class ITSBooking : System.Windows.Forms.Form
	{
        /// <summary>
        /// Shows the pending booking amount box and its label only for users with the right to set
        /// it. It then moves the nearby amount, checkbox and payment controls to one of two fixed
        /// layouts so they don't overlap.
        /// </summary>
        private void chekingPendingButtonVisiblity()
        {
            txtpendingbookingamt.Visible = SyteVel.RightsForSetPendingAmount;
            lbl_pendingbookingamt.Visible = SyteVel.RightsForSetPendingAmount;
            if (SyteVel.RightsForSetPendingAmount)
            {
                checkBox1.Location = new Point(280, 471);
                txtNetAmount.Location = new Point(279, 488);
                txtPendingAmount.Location = new Point(168, 471);
                rblCash.Location = new Point(695, 486);
                // The default text comes from resource 9414 and is only set when the box is
                // visible.
                txtpendingbookingamt.Text = AppShared.GetResourceValue(9414);
                txtpendingbookingamt.Location = new Point(373, 486);
                lbl_pendingbookingamt.Location = new Point(458, 486);
            }
            else
            {
                txtNetAmount.Location = new Point(279, 480);
                checkBox1.Location = new Point(280, 473);
                txtPendingAmount.Location = new Point(168, 481);
                rblCash.Location = new Point(695, 481);
            }
        }
        /// <summary>
        /// Places and sizes the booking action buttons at fixed pixel coordinates. btnModify only
        /// gets a size and btnSearch only a location, so each keeps its designer value for the
        /// other property.
        /// </summary>
        private void SetBookingTypeButtonsLocation()
        {
            btnBooking.Location = new Point(1045, 7);
            btnBooking.Size = new Size(68, 24);
            btnCancel.Size = new Size(66, 24); btnCancel.Location = new Point(1118, 7);
            btnConfirm.Location = new Point(938, 7); btnConfirm.Size = new Size(62, 24);
            btnChart.Location = new Point(130, 422); btnChart.Size = new Size(78, 24);
            btnPrint.Location = new Point(47, 422); btnPrint.Size = new Size(49, 24);
            btnADPrint.Location = new Point(101, 422); btnADPrint.Size = new Size(27, 24);
            btnModify.Size = new Size(60, 24);
            btnTicketStk.Location = new Point(10, 26); btnTicketStk.Size = new Size(54, 24);
            btnNew.Location = new Point(11, 422); btnNew.Size = new Size(33, 24);
            btnCloseBooking.Location = new Point(1050, 417); btnCloseBooking.Size = new Size(26, 24);
            btnSearch.Location = new Point(1005, 7);
            btnRefresh.Location = new Point(213, 422); btnRefresh.Size = new Size(60, 24);
        }
        /// <summary>
        /// Stopping first means every call starts from a stopped timer. The timer is restarted only
        /// when refresh is switched on and the refresh interval is above zero, so a setting of 0
        /// minutes leaves it stopped.
        /// </summary>
        private void SetBookingTimerSettingOfTime()
        {
            tmrKey.Reset();
            tmrKey.Stop();
            if (SyteVel.IsRefreshDataActive)
            {
                if (SyteVel.RefreshDataMins > 0)
                {
                    tmrKey.Start();
                }
            }
        }
        /// <summary>
        /// Finds the coach reservation row for the given ID in a copy of dtCoachList. Filtering the
        /// copy leaves the shared table's DefaultView unchanged for other code.
        /// </summary>
        private bool ReserveSeatOfSelectedCoach(int pSelCoachReserveTrans, out int pintReservePickUp)
        {
            pintReservePickUp = 0;
            bool bln = false;
            DataTable dt = dtCoachList.Copy();
            if (dt.Rows.Count > 0)
            {
                // The ID is an int joined into the filter string, so it needs no quoting. On an
                // empty table the filter is skipped and ToTable still gives an empty table.
                dt.DefaultView.RowFilter = "DBS_Coach_Reserv_Trans_ID = " + pSelCoachReserveTrans;
            }
            dt = dt.DefaultView.ToTable();
            if (dt.Rows.Count > 0)
            {
                // If several rows match, only the first is used. The out value is read from the
                // DBS_Coach_Drop_Off column.
                pintReservePickUp = AppShared.ConvertToInt32(dt.Rows[0]["DBS_Coach_Drop_Off"]);
                bln = true;
            }
            else
            {
                // With no match the user sees an error, the method returns false, and the out
                // value stays 0.
                string strSelectedStr = "Unable to Get Coach Details of Coach Reservation ID :" + pSelCoachReserveTrans;
                ZalviRen.Show(strSelectedStr, "iTourSmart", ZalviRen.MessageIcon.Error);
                bln = false;
            }
            return bln;
        }
        /// <summary>
        /// Gets the pre-booking reference. It first looks for the EPH_ID of the first phone-booking
        /// row for the journey ID. For the three ticket-value reference types it then falls back to
        /// a form field when nothing was found.
        /// </summary>
        private string getPreBookRefNo(string pJourney_Mot_Pas_ID, int pintPrebookNoRefBy)
        {
            string strRefNo = "";
            try
            {
                // An empty journey ID skips the database lookup, so dtPassengerPhoneBooking keeps
                // whatever it held before.
                if (pJourney_Mot_Pas_ID != "")
                {
                    dtPassengerPhoneBooking = ITSDatabase.FetchPassengertodayPhoneBookingList(pJourney_Mot_Pas_ID, AppShared.Company_Id_Session, pintPrebookNoRefBy);
                    strRefNo = dtPassengerPhoneBooking.Rows.Count > 0 ? dtPassengerPhoneBooking.Rows[0]["EPH_ID"].ToString() : "";
                    if (dtPassengerPhoneBooking != null && !blnSkipRecoveryCrewInfo)
                    {
                        if (dtPassengerPhoneBooking.Rows.Count > 0)
                        {
                            // Unless blnSkipRecoveryCrewInfo is set, a found booking also fills
                            // the crew label and the recovery crew details from the same row.
                            lblCrew.Text = "Recovery - " + AppShared.SafeString(dtPassengerPhoneBooking.Rows[0]["VSC_Name"]);
                            displayRecoveryCrewInfo(dtPassengerPhoneBooking);
                        }
                    }
                }
                // Example: for the PrintUIN type with no EPH_ID found, the result is the text of
                // cmbBranchName. Other types return the EPH_ID or an empty string.
                if (pintPrebookNoRefBy == AppShared.PreBook_RefNo_From_Ticket_Value_SOLDEBEX || pintPrebookNoRefBy == AppShared.PreBook_RefNo_From_Ticket_Value_PrintUIN || pintPrebookNoRefBy == AppShared.PreBook_RefNo_From_Ticket_Value_DirectGST)
                {
                    if (strRefNo == "")
                    {
                        if (pintPrebookNoRefBy == AppShared.PreBook_RefNo_From_Ticket_Value_SOLDEBEX)
                        {
                            strRefNo = AppShared.SafeString(txtGST_SOLDEBEX_Ref_No.Text);
                        }
                        else if (pintPrebookNoRefBy == AppShared.PreBook_RefNo_From_Ticket_Value_PrintUIN)
                        {
                            strRefNo = AppShared.SafeString(cmbBranchName.Text);
                        }
                        else if (pintPrebookNoRefBy == AppShared.PreBook_RefNo_From_Ticket_Value_DirectGST)
                        {
                            strRefNo = AppShared.SafeString(cmbGST.Text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; the caller gets whatever strRefNo held at
                // that point, often "".
                AppShared.SetErrorLog("error in getPreBookRefNo : " + ex.ToString());
            }
            return strRefNo;
        }
        /// <summary>
        /// Applies the route time chosen in cmb_RouteTimeCount. It runs only while
        /// blnBookingRouteTimeAlreadySelected is true.
        /// </summary>
        private void setRouteRelatedInformation()
        {
            ChkExpress.Visible = false;
            chkGSTTicket.Visible = false;
            if (blnBookingRouteTimeAlreadySelected)
            {
                // Clearing the flag first makes any call during this load, such as an event raised
                // by setting SelectedValue below, return at once. On the "No Route" early return,
                // or when no row matches, the flag stays false until other code sets it.
                blnBookingRouteTimeAlreadySelected = false;
                objJourneyMaster.JM_JourneyStartDate = DtpDateTime.Value;
                if (cmb_RouteTimeCount.Text.Contains("No Route")) { return; }
                intSelectedRouteTimeId = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                DataTable dt = dtRouteTimeCount.Copy();
                if (dt.Rows.Count > 0)
                {
                    // Filtering a copy leaves the DefaultView of dtRouteTimeCount as it was.
                    dt.DefaultView.RowFilter = "MPS_ID = " + intSelectedRouteTimeId;
                }
                dt = dt.DefaultView.ToTable();
                if (dt.Rows.Count > 0)
                {
                    intSelectedRouteId = AppShared.ConvertToInt32(dt.Rows[0]["MPS_Route_ID"]);
                    intSelectedRouteId = AppShared.ConvertToInt32(dt.Rows[0]["MPS_Route_ID"]);
                    // The steps below use the chosen row in this order: route details, schedule
                    // worker, seat colouring, route-time data, last pickup point, and finally the
                    // display of details.
                    SetRouteTimeInformation(dt.Rows[0]);
                    RunWorkerBUSSCHEDULE(objJourneyMaster);
                    ApplyColorCodeWithArrangement();
                    LoadSelectedRouteTime(dt.Rows[0]);
                    try
                    {
                        DataTable ltb = dtPickUpPoints.Copy();
                        if (ltb.Rows.Count > 0)
                        {
                            // The last pickup point is selected only when its ID is in the
                            // RolbackPickupPointId column of the pickup table. Failures here are
                            // only logged, so the rest of the loading goes on.
                            ltb.DefaultView.RowFilter = "RolbackPickupPointId = " + intLastPickUpPointId;
                        }
                        ltb = ltb.DefaultView.ToTable();
                        if (ltb.Rows.Count > 0)
                        {
                            cmbPickUpPoint.SelectedValue = intLastPickUpPointId;
                        }
                    }
                    catch (Exception ex)
                    {
                        AppShared.SetErrorLog("Error in displaying Last Pickup Point at the time of booking form open is : " + ex.ToString());                        
                    }
                    DisplayRouteTimeDetails(dt.Rows[0]);
                    // Handles pending window messages before the flag is set again, so any events
                    // they raise still see the flag as false.
                    System.Windows.Forms.Application.DoEvents();
                    blnBookingRouteTimeAlreadySelected = true;
                    if (!Ticket_WithOut_Cm_No)
                    {
                        // Moves focus to the payment option unless tickets are issued without a CM
                        // number.
                        rblCash.Focus();
                    }
                }
            }
        }
        /// <summary>
        /// Runs LoadRouteTimeData and logs any exception, so a failed load doesn't stop
        /// setRouteRelatedInformation.
        /// </summary>
        private void LoadSelectedRouteTime(System.Data.DataRow drRouteTime)
        {
            try
            {
                LoadRouteTimeData(drRouteTime);
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog("Error in LoadSelectedRouteTime : " + ex.ToString());
            }
        }
        /// <summary>
        /// Shows the current length of txt_ETM_Name in lbl_ETM_Name. Both controls are looked up by
        /// name in groupBoxPassengers. A missing control or a wrong type makes the cast or access
        /// throw, and the empty catch ignores it.
        /// </summary>
        private void txt_ETM_Name_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Label lbl = (Label)this.groupBoxPassengers.Controls["lbl_ETM_Name"];
                TextBox txt = (TextBox)this.groupBoxPassengers.Controls["txt_ETM_Name"];
                lbl.Text = txt.Text.Length.ToString();
            }
            catch
            { }
        }

        /// <summary>
        /// KeyDown fires before the typed character reaches the box, so the count lags by one key:
        /// typing a fifth character into "abcd" shows 4. The handlers below share this lag and the
        /// same silent catch.
        /// </summary>
        private void txt_ETM_PrintName_1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                Label lbl = (Label)this.groupBoxPassengers.Controls["lbl_PrintName_ZeroOne"];
                TextBox txt = (TextBox)this.groupBoxPassengers.Controls["txt_ETM_PrintName_1"];
                lbl.Text = txt.Text.Length.ToString();
            }
            catch
            { }
        }
        /// <summary>
        /// Shows the length of txt_ETM_PrintName_2 in lbl_PrintName_ZeroTwo, counted before the
        /// current key is applied.
        /// </summary>
        private void txt_ETM_PrintName_2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                Label lbl = (Label)this.groupBoxPassengers.Controls["lbl_PrintName_ZeroTwo"];
                TextBox txt = (TextBox)this.groupBoxPassengers.Controls["txt_ETM_PrintName_2"];
                lbl.Text = txt.Text.Length.ToString();
            }
            catch
            { }
        }
        /// <summary>
        /// Shows the length of txt_BKP_Tin in lbl_BKP_Tin, counted before the current key is
        /// applied.
        /// </summary>
        private void txt_BKP_Tin_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                Label lbl = (Label)this.groupBoxPassengers.Controls["lbl_BKP_Tin"];
                TextBox txt = (TextBox)this.groupBoxPassengers.Controls["txt_BKP_Tin"];
                lbl.Text = txt.Text.Length.ToString();
            }
            catch
            { }
        }
        /// <summary>
        /// Shows the length of the ticket-print passenger name box in its label, counted before the
        /// current key is applied.
        /// </summary>
        private void txt_BKP_PassengerNameAsPerTicketPrint_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                Label lbl = (Label)this.groupBoxPassengers.Controls["lbl_BKP_PassengerNameAsPerTicketPrint"];
                TextBox txt = (TextBox)this.groupBoxPassengers.Controls["txt_BKP_PassengerNameAsPerTicketPrint"];
                lbl.Text = txt.Text.Length.ToString();
            }
            catch
            { }
        }
        /// <summary>
        /// Shows the length of txt_BKP_OldTicketNo in lbl_BKP_OldTicketNo, counted before the
        /// current key is applied.
        /// </summary>
        private void txt_BKP_OldTicketNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                Label lbl = (Label)this.groupBoxPassengers.Controls["lbl_BKP_OldTicketNo"];
                TextBox txt = (TextBox)this.groupBoxPassengers.Controls["txt_BKP_OldTicketNo"];
                lbl.Text = txt.Text.Length.ToString();
            }
            catch
            { }
        }
        /// <summary>
        /// Shows the length of txt_BKP_Remarks in lbl_BKP_Remarks, counted before the current key
        /// is applied.
        /// </summary>
        private void txt_BKP_Remarks_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                Label lbl = (Label)this.groupBoxPassengers.Controls["lbl_BKP_Remarks"];
                TextBox txt = (TextBox)this.groupBoxPassengers.Controls["txt_BKP_Remarks"];
                lbl.Text = txt.Text.Length.ToString();
            }
            catch
            { }
        }
    }
}
