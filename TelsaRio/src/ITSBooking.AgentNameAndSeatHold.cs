/*
 * Builds the booking-agent dropdown by narrowing an agent table through successive filters, checks
 * that the passenger text boxes in a seat panel are filled, and places, releases or updates
 * temporary seat holds through ITSDatabase. Get_AgentName reads the selected values of
 * cmbReportingAgent and cmbBookingType, so those combos must already be populated before it runs.
 * It stores its result in the dt_TimeWiseAgent field and binds cmbBookingAgent to it. The three
 * hold methods fill the same journey parameters from bkp, so bkp must describe the current route,
 * time and date before any of them is called.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Starts from the full agent table and keeps only the rows that pass each filter in turn:
        /// route and time (new bookings only), reporting company, the user's own agent when rights
        /// require it, and the booking type. It then binds the result to cmbBookingAgent. Each
        /// filter sets a RowFilter and then calls ToTable, so the next filter works on a fresh,
        /// already filtered table.
        /// </summary>
        public void Get_AgentName()
        {
            DataSet ds_AllAgent = new DataSet();
            try
            {
                // The agent data is either decrypted from the GD_Agent XML source or copied from
                // the in-memory ITSDatabase dataset, depending on AppShared.XmlSourceMemory.
                if (!AppShared.XmlSourceMemory)
                {
                    ds_AllAgent = AppShared.Decrypt_ReadXml("GD_Agent");
                }
                else
                {
                    ds_AllAgent = ITSDatabase.ds_AllAgent.Copy();
                }
                this.dt_TimeWiseAgent = new DataTable();
                if (ds_AllAgent.Tables.Count > 0)
                {
                    this.dt_TimeWiseAgent = ds_AllAgent.Tables["WBDT_TimeWiseAgent"].Copy();
                }

                // Route filtering applies only to NEW transactions that have route-time agent
                // rows. If no rows match this route and time, the full agent list is kept rather
                // than emptied.
                if (ITSDatabase.dt_RouteTimeWiseAgent.Rows.Count > 0)
                {
                    DataTable dt_AgentList = new DataTable();
                    if (this.TransType == AppShared.TransactionType.NEW)
                    {
                        dt_AgentList = ITSDatabase.dt_RouteTimeWiseAgent.Copy();
                        dt_AgentList.DefaultView.RowFilter = "RM_RouteID = " + this.bkp.RM_RouteID + " AND RT_RouteTimeID = " + this.bkp.RT_RouteTimeID;
                        dt_AgentList = dt_AgentList.DefaultView.ToTable();
                        if (dt_AgentList.Rows.Count > 0)
                        {
                            // Joins the agent IDs into a comma list for an IN filter; for example,
                            // IDs 5, 9 and 12 produce "AM_AgentID in(5,9,12)".
                            string AgentIDList = "";
                            for (int i = 0; i < dt_AgentList.Rows.Count; i++)
                            {
                                if (AgentIDList == "")
                                {
                                    AgentIDList = AppShared.SafeString(dt_AgentList.Rows[i]["AgentID"]);
                                }
                                else
                                {
                                    AgentIDList = AgentIDList + "," + AppShared.SafeString(dt_AgentList.Rows[i]["AgentID"]);
                                }
                            }
                            if (this.dt_TimeWiseAgent.Rows.Count > 0)
                            {
                                this.dt_TimeWiseAgent.DefaultView.RowFilter = "AM_AgentID in(" + AgentIDList + ")";
                            }
                            this.dt_TimeWiseAgent = this.dt_TimeWiseAgent.DefaultView.ToTable();
                        }
                    }
                }
                if (this.dt_TimeWiseAgent.Rows.Count > 0)
                {
                    // Keeps only agents of the company chosen in cmbReportingAgent.
                    this.dt_TimeWiseAgent.DefaultView.RowFilter = "CM_CompanyID = " + AppShared.ConvertToInt32(cmbReportingAgent.SelectedValue);
                    this.dt_TimeWiseAgent = this.dt_TimeWiseAgent.DefaultView.ToTable();
                }
                if (this.dt_TimeWiseAgent.Rows.Count > 0)
                {
                    // Users without the ShowAOnlineAgent right, and prepaid branches, are limited
                    // to the single agent given by mdp.AM_AgentID.
                    if (!AppShared.UserRightsGA.ShowAOnlineAgent || AppShared.Branch_IsPrepaid)
                    {
                        string str = "AM_AgentID = " + this.mdp.AM_AgentID;
                        if (this.dt_TimeWiseAgent.Rows.Count > 0)
                        {
                            this.dt_TimeWiseAgent.DefaultView.RowFilter = str;
                        }
                        this.dt_TimeWiseAgent = this.dt_TimeWiseAgent.DefaultView.ToTable();
                    }
                }
                // When the booking type value is 2, only rows with AgentIDIsCompID = 1 are kept.
                if (AppShared.ConvertToInt32(this.cmbBookingType.SelectedValue) == 2)
                {
                    string str1 = "AgentIDIsCompID = 1";
                    if (this.dt_TimeWiseAgent.Rows.Count > 0)
                    {
                        this.dt_TimeWiseAgent.DefaultView.RowFilter = str1;
                    }
                    this.dt_TimeWiseAgent = this.dt_TimeWiseAgent.DefaultView.ToTable();
                }
                // If every filter has removed all rows, a fresh table with a single Walk-In row
                // (AgentID 0) is built. The combo therefore always has at least one entry, but
                // that table has only these four columns.
                if (this.dt_TimeWiseAgent.Rows.Count == 0)
                {
                    this.dt_TimeWiseAgent = new DataTable();
                    DataColumn c_AgentName = dt_TimeWiseAgent.Columns.Add("AgentName", System.Type.GetType("System.String"));
                    DataColumn c_AgentID = dt_TimeWiseAgent.Columns.Add("AgentID", System.Type.GetType("System.Int32"));
                    DataColumn c_OnlineCompanyID = dt_TimeWiseAgent.Columns.Add("OnlineCompanyID", System.Type.GetType("System.Int32"));
                    DataColumn c_AgentCode = dt_TimeWiseAgent.Columns.Add("AgentCode", System.Type.GetType("System.String"));
                    DataRow dr = dt_TimeWiseAgent.NewRow();
                    dr["AgentName"] = "Walk-In";
                    dr["AgentID"] = 0;
                    dr["OnlineCompanyID"] = 1;
                    dr["AgentCode"] = "";
                    dt_TimeWiseAgent.Rows.Add(dr);
                }
                this.dt_TimeWiseAgent = this.dt_TimeWiseAgent.DefaultView.ToTable();
                // The sort is set on the DefaultView, and a WinForms combo bound to a DataTable
                // shows its DefaultView, so entries appear ordered by AgentName.
                this.dt_TimeWiseAgent.DefaultView.Sort = "AgentName";
                DataColumn c_displayAgentCode = dt_TimeWiseAgent.Columns.Add("displayAgentCode", Type.GetType("System.String"));
                DataColumn c_displayAgentName = dt_TimeWiseAgent.Columns.Add("displayAgentName", Type.GetType("System.String"));
                if (SyteVel.ShowAgentCode)
                {
                    // The codes are zero-padded to the length of the longest code; for example,
                    // codes "7" and "123" give the format "000", so 7 shows as "007".
                    Int32 Maxlength = 0;
                    for (int i = 0; i < dt_TimeWiseAgent.Rows.Count; i++)
                    {
                        string AgentCode = AppShared.SafeString(dt_TimeWiseAgent.Rows[i]["AgentCode"]);
                        if (AgentCode.Length > Maxlength)
                            Maxlength = AgentCode.Length;
                    }
                    string DispFormat = "";
                    for (int j = 0; j < Maxlength; j++)
                    {
                        DispFormat = DispFormat + "0";
                    }
                    for (int i = 0; i < dt_TimeWiseAgent.Rows.Count; i++)
                    {
                        dt_TimeWiseAgent.Rows[i]["displayAgentCode"] = AppShared.ConvertToInt32(dt_TimeWiseAgent.Rows[i]["AgentCode"]).ToString(DispFormat);
                        dt_TimeWiseAgent.Rows[i]["displayAgentName"] = AppShared.SafeString(dt_TimeWiseAgent.Rows[i]["AgentCode"]);
                        // Only agents with a nonzero numeric code get the code appended to their
                        // name, for example "City Travels (123)".
                        if (AppShared.ConvertToInt32(dt_TimeWiseAgent.Rows[i]["AgentCode"]) != 0)
                        {
                            dt_TimeWiseAgent.Rows[i]["AgentName"] = AppShared.SafeString(dt_TimeWiseAgent.Rows[i]["AgentName"]) + " (" +
                                AppShared.SafeString(dt_TimeWiseAgent.Rows[i]["AgentCode"]) + ")";
                        }
                    }
                }
                this.cmbBookingAgent.DataSource = this.dt_TimeWiseAgent;
                this.cmbBookingAgent.DisplayMember = "AgentName";
                this.cmbBookingAgent.ValueMember = "AgentID";
                // When modifying an existing booking, the combo is set back to the agent already
                // stored on it.
                if (this.TransType == AppShared.TransactionType.Modify)
                {
                    this.cmbBookingAgent.SelectedValue = this.mdp.AM_AgentID;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, and the combo keeps whatever data source it
                // had before.
                AppShared.SetErrorLog("ITSBooking-Get_AgentName " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns false as soon as a required passenger text box in the panel is empty, and true
        /// otherwise; an empty panel returns true.
        /// </summary>
        private bool chkSeatsSelected(Panel pnl)
        {
            bool res = true;
            Int32 i = 0;
            foreach (Control ctr in pnl.Controls)
            {
                // With master-only unchecked and fetching all passenger details disallowed, every
                // TextBox, visible or not, must have text. The continue skips the counter-based
                // check below.
                if (!this.chkIsMasterOnly.Checked)
                {
                    if (!SyteVel.OS_AllowToFetchAllPaxDetail)
                    {
                        if (ctr is TextBox)
                        {
                            if ((ctr as TextBox).Text == "")
                            {
                                res = false;
                                break;
                            }
                        }
                        continue;
                    }
                }
                if (ctr is TextBox)
                {
                    // Tracing the counter: the first TextBox finds i at 0, sets it to 11, is
                    // checked if visible, and leaves i at 13. Every later TextBox sees i above 10
                    // and is skipped, so only the first TextBox in this path is checked.
                    if (i == 0 || i <= 10)
                    {
                        i = 11;
                        if ((ctr as TextBox).Visible)
                        {
                            if ((ctr as TextBox).Text == "")
                            {
                                res = false;
                                break;
                            }
                        }
                    }
                    i = i + 2;
                }
            }
            return res;
        }

        /// <summary>
        /// Asks ITSDatabase to place a temporary hold on the given seat for the current journey,
        /// logged-in branch and user. InsertTempHold returns an empty string on success or a
        /// message to show on failure.
        /// </summary>
        private bool HoldSeatPax(string cSeat, out string holdMessage)
        {
            bool res = false;
            holdMessage = "";
            try
            {
                Class.Properties.dbParameters dbParam = new Class.Properties.dbParameters();
                dbParam.CM_CompanyID = this.bkp.CM_CompanyID;
                dbParam.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                dbParam.JM_JourneyFrom = this.bkp.RTM_FromCityID;
                dbParam.JM_JourneyTo = this.bkp.RTM_ToCityID;
                dbParam.RM_RouteID = this.bkp.RM_RouteID;
                dbParam.RT_RouteTimeID = this.bkp.RT_RouteTimeID;
                // The date is sent as text in day-abbreviated-month-year form. The month name
                // follows the current culture.
                dbParam.JM_JourneyStartDate = this.bkp.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
                dbParam.JM_JourneyStartTime = this.bkp.JM_JourneyStartTime;
                dbParam.JM_JourneyCityTime = this.bkp.JM_JourneyCityTime;
                dbParam.BM_BranchID = AppShared.Branch_Id;
                dbParam.UM_UserID = AppShared.Branch_User_Id;
                dbParam.BAD_SeatNo = cSeat;
                dbParam.HoldMultiple = true;
                dbParam.PSI_IsSameDay = this.bkp.PSI_IsSameDay;
                holdMessage = ITSDatabase.InsertTempHold(dbParam);
                // On failure, ApplyColorCode is called before returning false with the message. If
                // an exception occurs, the result is false and holdMessage may still be empty.
                res = holdMessage == "";

                if (!res)
                {
                    this.ApplyColorCode();
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSBooking-HoldSeatPax " + ex.ToString());
            }
            return res;
        }

        /// <summary>
        /// Releases a temporary seat hold. The branch and user are passed in rather than taken from
        /// the session, so the caller chooses whose hold is released. Afterwards focus returns to
        /// txtBookSearch, with its Tag set to "Booking".
        /// </summary>
        private void ReleaseSeatHold(string cSeat, int cBranch, int cUser)
        {
            try
            {
                Class.Properties.dbParameters dbParam = new Class.Properties.dbParameters();
                dbParam.CM_CompanyID = this.bkp.CM_CompanyID;
                dbParam.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                dbParam.JM_JourneyFrom = this.bkp.RTM_FromCityID;
                dbParam.JM_JourneyTo = this.bkp.RTM_ToCityID;
                dbParam.RM_RouteID = this.bkp.RM_RouteID;
                dbParam.RT_RouteTimeID = this.bkp.RT_RouteTimeID;
                dbParam.JM_JourneyStartDate = this.bkp.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
                dbParam.JM_JourneyStartTime = this.bkp.JM_JourneyStartTime;
                dbParam.JM_JourneyCityTime = this.bkp.JM_JourneyCityTime;
                dbParam.BM_BranchID = cBranch;
                dbParam.UM_UserID = cUser;
                dbParam.BAD_SeatNo = cSeat;
                bool Res = ITSDatabase.ReleaseTempHold(dbParam);
                this.txtBookSearch.Focus();
                this.txtBookSearch.Tag = "Booking";
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSBooking-HoldSeatPax " + ex.ToString());
            }
        }

        /// <summary>
        /// Sends the same journey keys as a release, plus the block seat number and the same-day
        /// flag, to ITSDatabase.UpdateBlockSeat. It then returns focus to txtBookSearch in booking
        /// mode, and logs and swallows any error.
        /// </summary>
        private void UpdateBlockSeat(string cSeat, int cBranch, int cUser, string cBlockSeatNo)
        {
            try
            {
                Class.Properties.dbParameters dbParam = new Class.Properties.dbParameters();
                dbParam.CM_CompanyID = this.bkp.CM_CompanyID;
                dbParam.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                dbParam.JM_JourneyFrom = this.bkp.RTM_FromCityID;
                dbParam.JM_JourneyTo = this.bkp.RTM_ToCityID;
                dbParam.RM_RouteID = this.bkp.RM_RouteID;
                dbParam.RT_RouteTimeID = this.bkp.RT_RouteTimeID;
                dbParam.JM_JourneyStartDate = this.bkp.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
                dbParam.JM_JourneyStartTime = this.bkp.JM_JourneyStartTime;
                dbParam.JM_JourneyCityTime = this.bkp.JM_JourneyCityTime;
                dbParam.BM_BranchID = cBranch;
                dbParam.UM_UserID = cUser;
                dbParam.BAD_SeatNo = cSeat;
                dbParam.TH_BlockSeatNo = cBlockSeatNo;
                dbParam.PSI_IsSameDay = this.bkp.PSI_IsSameDay;
                ITSDatabase.UpdateBlockSeat(dbParam);
                this.txtBookSearch.Focus();
                this.txtBookSearch.Tag = "Booking";
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSBooking-HoldSeatPax " + ex.ToString());
            }
        }
    }
}
