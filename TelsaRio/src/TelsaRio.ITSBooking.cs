/*
 * Handles the booking form's type and agent events. Committing a booking type clears the agent
 * references, reloads journey dates and services, and decides whether the fare can be edited. For
 * new FOC or LoanUnit bookings it also seeds the first passenger row, then sets the read-only and
 * bed-linen state. Changing the agent filters dtAgentDetail to show an agent-type label and move
 * panels, and closing the agent dropdown resolves the journey date from dtJourneyDate. Closing the
 * dropdown also resets service, seat and fare state. The flags IsLoading, dvActiveBookings and
 * dvConfirmedAgent keep programmatic changes from running this logic again.
 */
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Runs after the user commits a booking type. It resets dependent fields, picks a fare
        /// mode through a first-match chain and sets control states, and any exception is swallowed
        /// by the empty catch.
        /// </summary>
        private void CH_BookingTypeID_SelectionChangeCommitted(object pSender, EventArgs pEventArgs)
        {
            // When dvActiveBookings is set, the handler does nothing at all, so no fields are
            // cleared and no fares are loaded.
            if (dvActiveBookings)
            {
                return;
            }

            try
            {
                txtConfAgentCompanyID.Text = "";
                txtRefSeatBookingHeaderID.Text = "";
                txtRefCompanyID.Text = "";
                // The selected value goes through ConvertToInt32 and is cast to BookingType, and
                // every branch below compares against this value.
                AppShared.BookingType vBookingType = (AppShared.BookingType)AppShared.ConvertToInt32(cmbBookingType.SelectedValue);
                // For AC_Adhoc the ticket booking button is hidden and cmdViewTransaction takes
                // the agent combo's size. Only when both the company setting and the user right
                // allow adding agents is the button shown again, with cmdViewTransaction resized
                // to 360x43. Other types leave both controls as they were.
                if (vBookingType == AppShared.BookingType.AC_Adhoc)
                {
                    cmdTicketBooking.Visible = false;
                    cmdViewTransaction.Size = cmbAgentName.Size;
                    if (ITSCompanySetting.CDH_IsAddAgentFromBookingPage == true && AppShared.UserRightsGA.GA_AllowAddAgent == true)
                    {
                        cmdViewTransaction.Size = new System.Drawing.Size(360, 43);
                        cmdTicketBooking.Visible = true;
                        Cursor.Current = Cursors.Hand;
                    }
                }

                // Journey dates and services are reloaded for the new type before any fare
                // decision is made.
                LoadJourneyDateAndService(vBookingType);

                // A new booking (BookingID 0) gets its remarks, arrival time, pax row counter,
                // reference suffix, global agent and combos reset. Existing bookings keep their
                // values.
                if (BookingID == 0)
                {
                    txtBookingRemark.Text = "";
                    txtBookingRequestRemark.Text = "";
                    txtHotelName.Text = "";
                    cmbArrivalTimeCoachNoHH.Text = "01";
                    txtArrivalRemark.Text = "";
                    cmbArrivalTimeCoachNoMM.Text = "01";
                    CurrentPaxRow = 0;
                    txtBookingRefNoSuffix.Text = "001";
                    txtGlobalAgent.Text = "";
                    txtGlobalAgentCode.Text = "";
                    cmbBookingFor.SelectedIndex = 0;
                    cmbPaymentMode.SelectedIndex = 0;
                    txtBookingRefNoSuffix.Text = "001";
                    txtGlobalAgent.Text = "";
                    txtGlobalAgentCode.Text = "";
                }

                // Only the first matching branch runs. A new booking, or an existing one whose
                // branch type is Contract, WeekEnd or University, gets LoadFare(true) for
                // MembershipPass or FOC. For example, a new FOC booking lands here, while an
                // existing Agent-type branch booking with FOC falls through to later tests.
                if ((BookingID == 0 || (BookingID != 0 && (CompanyBranch.BTM_BookingTypeID == AppShared.BookingType.Contract ||
                    CompanyBranch.BTM_BookingTypeID == AppShared.BookingType.WeekEnd ||
                    CompanyBranch.BTM_BookingTypeID == AppShared.BookingType.University))) &&
                    (vBookingType == AppShared.BookingType.MembershipPass ||
                    vBookingType == AppShared.BookingType.FOC))
                {
                    LoadFare(true);
                }
                else if (vBookingType == AppShared.BookingType.LoanUnit ||
                    vBookingType == AppShared.BookingType.OnlineRetailSales)
                {
                    LoadFare(false);
                }
                else if (BookingID != 0 && vBookingType == AppShared.BookingType.Agent &&
                    CallingCompanyBranch.CAM_IsOnline == 0)
                {
                    if (AppShared.UserRightsGA.GA_AllowFareChangeInOfflineAgentModify == false)
                    {
                        LoadFare(false);
                    }
                }
                else if (AppShared.Company_Id_Session == CallingCompanyBranch.CM_CompanyID)
                {
                    LoadFare(AppShared.UserRightsGA.AllowFareChange);
                }
                else
                {
                    ShowFareMessage("");
                }

                // A new FOC booking clears the coach number and checks bed linen. With the box
                // checked, the condition selects pnlPaxDetail, and one pax row is created at index
                // 0.
                if (vBookingType == AppShared.BookingType.FOC && BookingID == 0)
                {
                    txtArrivalTimeCoachNo.Text = "";
                    chkHasBedLinen.Checked = true;
                    Panel vPanel = 
                        chkHasBedLinen.Checked == true || SyteVel.OS_AllowToFetchAllPaxDetail == true ? pnlPaxDetail : pnlPaxDetailFixed;
                    CreateNewPaxRow(0, vPanel);
                    // DoEvents lets pending window messages run so the new row is processed before
                    // the handler continues.
                    Application.DoEvents();
                }

                // A new LoanUnit booking seeds its first passenger row the same way as a new FOC
                // booking.
                if (vBookingType == AppShared.BookingType.LoanUnit && BookingID == 0)
                {
                    txtArrivalTimeCoachNo.Text = "";
                    chkHasBedLinen.Checked = true;
                    Panel vPanel = 
                        chkHasBedLinen.Checked == true || SyteVel.OS_AllowToFetchAllPaxDetail == true ? pnlPaxDetail : pnlPaxDetailFixed;
                    CreateNewPaxRow(0, vPanel);
                    Application.DoEvents();
                }

                // The coach number is read-only for FOC, for any existing booking, or when the
                // branch company is the session company. For example, a new Agent booking for
                // another company stays editable.
                txtArrivalTimeCoachNo.ReadOnly = (vBookingType == AppShared.BookingType.FOC ? true :
                    (BookingID != 0 ? true : (CompanyBranch.CM_CompanyID == AppShared.Company_Id_Session ? true : false)));

                LoadPassType(vBookingType);
                txtArrivalTimeCoachNo.BackColor = Color.White;

                // Read-only coach numbers are drawn in red and editable ones in black, both on a
                // white background.
                if (txtArrivalTimeCoachNo.ReadOnly == true)
                {
                    txtArrivalTimeCoachNo.ForeColor = Color.Red;
                }
                else
                {
                    txtArrivalTimeCoachNo.ForeColor = Color.Black;
                }

                // The bed-linen box ends up disabled in every branch. The branches differ only in
                // the forced value: checked for the listed types or any existing booking,
                // unchecked for OnlineRetailSales, and left unchanged otherwise.
                if (vBookingType == AppShared.BookingType.FOC || vBookingType == AppShared.BookingType.LoanUnit || vBookingType == AppShared.BookingType.AC_Adhoc ||
                    vBookingType == AppShared.BookingType.MembershipPass || BookingID != 0)
                {
                    chkHasBedLinen.Enabled = false;
                    chkHasBedLinen.Checked = true;
                }
                else if (vBookingType == AppShared.BookingType.OnlineRetailSales)
                {
                    chkHasBedLinen.Checked = false;
                    chkHasBedLinen.Enabled = false;
                }
                else
                {
                    chkHasBedLinen.Enabled = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks up the agent name when focus leaves the agent field, unless one of the guards
        /// below returns first.
        /// </summary>
        private void CH_AgentName_Leave(Object pSender, EventArgs pEventArgs)
        {
            // When the branch company differs from the booked-by company, a new booking made by
            // the session's own branch company skips the lookup.
            if (CompanyBranch.CM_CompanyID != CompanyBranch.CM_CompanyID_BookedBY)
            {
                if (AppShared.Company_Id_Session == CompanyBranch.CM_CompanyID && BookingID == 0)
                {
                    return;
                }
            }
            // IsLoading suppresses the lookup while the form fills controls programmatically.
            if (!IsLoading)
            {
                Get_AgentName();
            }
        }

        private void CH_TxtTicketRemarks_GotFocus(object pSender, EventArgs pEventArgs)
        {
        }

        /// <summary>
        /// Shows the selected agent's type. A copy of dtAgentDetail is filtered so the shared
        /// table's default view keeps its own filter.
        /// </summary>
        private void CH_CmbAgentName_ValueChanged(Object pSender, EventArgs pEventArgs)
        {
            try
            {
                System.Data.DataTable vDT = dtAgentDetail.Copy();
                if (vDT.Rows.Count > 0)
                {
                    // The filter is applied only to a non-empty table. ToTable then returns the
                    // matching rows, or an empty copy.
                    vDT.DefaultView.RowFilter = "CM_CompanyID = " + AppShared.ConvertToInt32(cmbAgentName.SelectedValue);
                }
                vDT = vDT.DefaultView.ToTable();
                // The type defaults to New, so an agent with no matching row is treated as new for
                // later logic.
                CallingCompanyBranch.CAM_IsOnline = AppShared.AgentType.New;

                // Label colour depends on the theme: Atlas and Professional use maroon, Extreme
                // uses magenta, and other themes keep the current colour.
                if (SyteVel.ThemeID == (int)AppShared.Theme.Atlas)
                {
                    lblIsOnline.ForeColor = System.Drawing.Color.Maroon;
                }
                else if (SyteVel.ThemeID == (int)AppShared.Theme.Extreme)
                {
                    lblIsOnline.ForeColor = System.Drawing.Color.Magenta;
                }
                else if (SyteVel.ThemeID == (int)AppShared.Theme.Professional)
                {
                    lblIsOnline.ForeColor = System.Drawing.Color.Maroon;
                }

                // The second assignment wins, so the label ends up centred.
                lblIsOnline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblIsOnline.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                if (vDT.Rows.Count > 0)
                {
                    CallingCompanyBranch.CAM_IsOnline = (AppShared.AgentType)AppShared.ConvertToInt32(vDT.Rows[0]["CAM_IsOnline"]);
                    // A positive type shows the label at a fixed spot and shifts pnlControl right.
                    // The label text pairs a caption with the enum name, for example "Offline
                    // Agent : " followed by Offline.
                    if (CallingCompanyBranch.CAM_IsOnline > 0)
                    {
                        pnlControl.Location = new Point(74, 70);
                        lblIsOnline.Visible = true;
                        lblIsOnline.Location = new Point(26, 217);
                        lblIsOnline.AutoSize = false;
                        lblIsOnline.Width = 189;
                        lblIsOnline.Font = new Font("Comic Sans MS", 11.25F, FontStyle.Bold);
                        if (CallingCompanyBranch.CAM_IsOnline == AppShared.AgentType.New)
                        {
                            lblIsOnline.Text = "New Agent : " + (AppShared.AgentType)AppShared.ConvertToInt32(vDT.Rows[0]["CAM_IsOnline"]);
                        }
                        else if (CallingCompanyBranch.CAM_IsOnline == AppShared.AgentType.Offline)
                        {
                            lblIsOnline.Text = "Offline Agent : " + (AppShared.AgentType)AppShared.ConvertToInt32(vDT.Rows[0]["CAM_IsOnline"]);
                        }
                        else if (CallingCompanyBranch.CAM_IsOnline == AppShared.AgentType.Online)
                        {
                            lblIsOnline.Text = "Online Agent : " + (AppShared.AgentType)AppShared.ConvertToInt32(vDT.Rows[0]["CAM_IsOnline"]);
                        }
                    }
                    else
                    {
                        // A zero or negative type hides the label and the remit panel and moves
                        // pnlControl back to the left.
                        lblIsOnline.Visible = false;
                        pnlRemit.Visible = false;
                        pnlControl.Location = new Point(26, 71);
                    }
                }
                else
                {
                    // With no matching agent the label is hidden and pnlControl is moved back,
                    // while pnlRemit keeps its current visibility.
                    lblIsOnline.Visible = false;
                    pnlControl.Location = new Point(26, 71);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs when the agent dropdown closes. It resolves the journey date and clears service,
        /// seat and fare state.
        /// </summary>
        private void CH_AgentName_DropDownClosed(Object pSender, EventArgs pEventArgs)
        {
            // Without journey dates there is nothing to resolve, and during loading the handler
            // must not reset the selection.
            if (IsLoading || dtJourneyDate.Rows.Count == 0)
            {
                return;
            }

            EnableDisableLogin();
            cbBrowseBooking = true;
            cmbAgentSearch.Font = new Font("Arial Unicode MS", 8.25F, FontStyle.Regular);
            System.Data.DataTable vDT;
            // dvConfirmedAgent works once. It selects the first journey date of the confirmed
            // agent's company that has MainWord = 1, then clears itself.
            if (dvConfirmedAgent)
            {
                vDT = dtJourneyDate.Copy();
                if (vDT.Rows.Count > 0)
                {
                    vDT.DefaultView.RowFilter = "CM_CompanyID = " + txtConfAgentCompanyID.Text.ToString() + " And MainWord = 1";
                }
                vDT = vDT.DefaultView.ToTable();
                if (vDT.Rows.Count > 0)
                {
                    // IsLoading is raised around the assignment so handlers guarded by it ignore
                    // this programmatic date change.
                    IsLoading = true;
                    cmbJourneyDate.SelectedValue = AppShared.ConvertToInt32(vDT.Rows[0]["JourneyDateID"]);
                    IsLoading = false;
                }
                dvConfirmedAgent = false;
            }

            // Day, month and year start at 0 and are only used when a matching journey date row
            // exists, so SetJourneyDate is skipped when nothing matches.
            int vDay = 0;
            int vMonth = 0;
            int vYear = 0;
            int vJourneyDateID = AppShared.ConvertToInt32(cmbJourneyDate.SelectedValue);
            System.Data.DataTable vJourneyDT = dtJourneyDate.Copy();
            if (vJourneyDT.Rows.Count > 0)
            {
                vJourneyDT.DefaultView.RowFilter = "JourneyDateID = " + vJourneyDateID;
            }
            vJourneyDT = vJourneyDT.DefaultView.ToTable();
            if (vJourneyDT.Rows.Count > 0)
            {
                vDay = AppShared.ConvertToInt32(vJourneyDT.Rows[0]["JourneyDay"]);
                vMonth = AppShared.ConvertToInt32(vJourneyDT.Rows[0]["JourneyMonth"]);
                vYear = AppShared.ConvertToInt32(vJourneyDT.Rows[0]["JourneyYear"]);
                SetJourneyDate(new DateTime(vYear, vMonth, vDay));
            }

            // Any previously chosen service, seats and fare are cleared and the booking buttons
            // are disabled, so the user must pick a service again for the new agent.
            txtServiceName.Text = "";
            IsServiceSelected = false;
            SelectedServiceID = 0;
            IsSeatLoaded = false;
            SetStatusMessage("");
            IsFareLoaded = false;
            EnableBookingButtons(false);
        }
    }
}
