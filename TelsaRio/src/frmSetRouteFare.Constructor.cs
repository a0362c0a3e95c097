/*
 * Sets up the arrangement-wise route-fare form for one booking context. The constructor stores the
 * booking values and shifts the journey start date by the same-day flag. It bounds the date
 * pickers, loads data for the route, and runs two blocks that each depend on a separate user
 * right: one binds combos, the other fills route details and the arrival grid. FormFormating runs
 * last and applies one colour and font theme to every matching control in the tree, found through
 * the recursive GetAll. GetTimeDifference adds each destination's travel time to the parsed start
 * time to get its arrival time and day offset.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        private DataTable dtSeatFare = new DataTable();
        private DataTable dtSeatplus = new DataTable();
        private DataTable dtShowcase = new DataTable();
        private DataTable dtSkybus = new DataTable();
        private DataTable dtFromCity = new DataTable();
        /// <summary>
        /// Set in GetTimeDifference to a fixed base date with the journey's hour and minute; each
        /// row's Day value is measured against its day.
        /// </summary>
        private DateTime dbTmpDateTime = new DateTime();
        private DataTable dtToCity = new DataTable();
        private DataTable dtEscalade = new DataTable();
        private DataTable dtSuperExp = new DataTable();
        private DataTable dtRBClassic = new DataTable();
        private DataTable dtMoonlainSleeper = new DataTable();
        private DataTable dtMoonlainSeater = new DataTable();
        private DataTable dtRBSuperLuxury = new DataTable();
        private DataTable dtMainFromCity = new DataTable();
        private DataTable dtServiceType = new DataTable();
        private DataTable dtCoachType = new DataTable();
        private DateTime dbTime = new DateTime();
        /// <summary>
        /// Replaced by the constructor's argument, so the default instance is not kept.
        /// </summary>
        private Class.Properties.PROP_CurBookingVars objBookingVars = new Class.Properties.PROP_CurBookingVars();
        /// <summary>
        /// Matches one or more ASCII digits only; an empty string or any sign, space or separator
        /// fails.
        /// </summary>
        Regex objRegPhn = new Regex("^[0-9]+$");

        public frmSetRouteFare(Class.Properties.PROP_CurBookingVars obj, int From)
        {
            InitializeComponent();
            objBookingVars = obj;
            DatePickerSetting();

            // Runs after DatePickerSetting, so the close time is one year after whatever open time
            // that call leaves.
            dtpCloseTime.Value = ((dtpOpenTime.Value).AddYears(1));

            // Flag 0 moves the journey date back a day, 1 keeps it, 2 moves it forward a day, and
            // any other value keeps it; for example, a start on the 10th with flag 0 gives the
            // 9th.
            int sameDay = AppShared.ConvertToInt32(obj.PSI_IsSameDay);
            string dtTime = "";
            if (sameDay == 0)
            {
                DateTime d = obj.JM_JourneyStartDate;
                DateTime dbDate = d.AddDays(-1);
                dtTime = dbDate.ToString("dd-MMM-yyyy");
            }
            else if (sameDay == 1)
            {
                DateTime d = obj.JM_JourneyStartDate.AddDays(0);
                dtTime = d.ToString("dd-MMM-yyyy");
            }
            else if (sameDay == 2)
            {
                DateTime d = obj.JM_JourneyStartDate;
                DateTime dbDate = d.AddDays(+1);
                dtTime = dbDate.ToString("dd-MMM-yyyy");
            }
            else
            {
                DateTime d = obj.JM_JourneyStartDate;
                dtTime = d.ToString("dd-MMM-yyyy");
            }
            // The string carries only the date, so the time of day on the journey start is not
            // passed to these pickers.
            dtpFromJournyDate.Value = AppShared.ConvertToDateTime(dtTime);
            dtpArrivalTime.Value = AppShared.ConvertToDateTime(dtTime);
            dtpFromSkycellDate.Value = AppShared.ConvertToDateTime(dtTime);
            // From-date is limited to a 60-day window after server time and to-date to 365 days
            // after it; the Skycell picker cannot go earlier than the next day.
            dtpAllFromDate.MinDate = AppShared.GetServerDateTime;
            dtpAllFromDate.MaxDate = dtpAllFromDate.MinDate.AddDays(60);
            dtpAllToDate.MaxDate = dtpAllFromDate.MinDate.AddDays(365);
            dtpFromSkycellDate.MinDate = AppShared.GetServerDateTime.AddDays(1);

            // Each combo whose SelectedIndex is set to 0 below must already hold at least one
            // item, or WinForms throws ArgumentOutOfRangeException.
            LoadInit(obj.RM_RouteID);
            if (AppShared.UserRightsGA.GA_AllowCopyTime_Exe)
            {
                cmbKnownFrom.SelectedIndex = 0;
                cmbShowcaseFrom.SelectedIndex = 0;
                cmbRBTalvarelFrom.SelectedIndex = 0;
                cmbRBClassicFrom.SelectedIndex = 0;
                cmbSuperFrom.SelectedIndex = 0;

                BindSideCombo();
                BindFromCombo();
                BindToCombo();
            }
            // Checked independently of the right above, so both, one or neither block may run.
            if(AppShared.UserRightsGA.GA_AllowSetRouteFareFromExe)
            {
                SetRouteDetails(obj);
                GetTimeDifference(obj);
                BindFareCaption(obj.RT_RouteTimeID);
                SetArrangementwiseControl(obj.MainArragementID);
                GetSkycellAssignmentFromRouteCode();
            }

            // With From equal to 0 the header leaves out the derived date; with any other value it
            // includes it.
            if (From == 0)
            {
                lblHead.Text = "Create Arrangement-Wise Route Fare >> " + obj.RouteNameDisplay + " >> " + obj.JM_JourneyStartTime + " >> " + obj.RT_RouteTimeID + " ]";
            }
            else
            {
                lblHead.Text = "Create Arrangement-Wise Route Fare >> " + dtTime + " >> " + obj.RouteNameDisplay + " >> " + obj.JM_JourneyStartTime + " >> " + obj.RT_RouteTimeID + " ]";
            }
            
            // Keeps the route time id as a string on the header label.
            lblHead.Tag = AppShared.SafeString(obj.RT_RouteTimeID);
            // Runs last, so it styles only the controls present in the tree at this point.
            FormFormating();
        }
        /// <summary>
        /// Returns descendants before direct children, at every depth, filtered with
        /// IsInstanceOfType so that subclasses match too. The query is lazy and walks the tree
        /// again on each enumeration.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();
            return controls.SelectMany(ctrl => GetAll(ctrl, type)).Concat(controls).Where(x => type.IsInstanceOfType(x));
        }
        /// <summary>
        /// Matching includes subclasses, so a LinkLabel first gets the Label styling and a TabPage
        /// first gets the Panel styling, each before its own loop runs. The Panel loop also reaches
        /// the panels inside each SplitContainer.
        /// </summary>
        public void FormFormating()
        {
            this.BackColor = AppShared.SearchBackColor;
            foreach (var c in GetAll(this, typeof(Label)))
            {
                ((Label)c).BackColor = AppShared.SearchBackColor;
                ((Label)c).ForeColor = Color.Yellow;
                ((Label)c).Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            }
            foreach (var c in GetAll(this, typeof(Button)))
            {
                ((Button)c).BackColor = AppShared.SearchBackColor;
                ((Button)c).ForeColor = Color.Yellow;
                ((Button)c).Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            }
            foreach (var c in GetAll(this, typeof(Panel)))
            {
                ((Panel)c).BackColor = AppShared.SearchBackColor;
                ((Panel)c).ForeColor = Color.Black;
                ((Panel)c).Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            }
            foreach (var c in GetAll(this, typeof(SplitContainer)))
            {
                ((SplitContainer)c).BackColor = AppShared.SearchBackColor;
                ((SplitContainer)c).ForeColor = Color.Black;
                ((SplitContainer)c).Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            }
            foreach (var c in GetAll(this, typeof(CheckBox)))
            {
                ((CheckBox)c).BackColor = AppShared.SearchBackColor;
                ((CheckBox)c).ForeColor = Color.Yellow;
                ((CheckBox)c).Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            }
            foreach (var c in GetAll(this, typeof(LinkLabel)))
            {
                ((LinkLabel)c).BackColor = AppShared.SearchBackColor;
                ((LinkLabel)c).LinkColor = Color.Yellow;
                ((LinkLabel)c).Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            }
            foreach (var c in GetAll(this, typeof(TabPage)))
            {
                ((TabPage)c).BackColor = AppShared.SearchBackColor;
                ((TabPage)c).Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            }
            // Header height is fixed at 25 pixels and cannot be resized by the user.
            foreach (var c in GetAll(this, typeof(DataGridView)))
            {
                ((DataGridView)c).ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                ((DataGridView)c).ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                ((DataGridView)c).ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                ((DataGridView)c).ColumnHeadersDefaultCellStyle.ForeColor = Color.Yellow;
                ((DataGridView)c).ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                ((DataGridView)c).ColumnHeadersHeight = 25;
                ((DataGridView)c).RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                ((DataGridView)c).BackgroundColor = AppShared.PanelFromBackColor;
            }
        }
        /// <summary>
        /// Fills dgvraFare with the arrival clock time and day offset for each destination row. For
        /// example, a start of "10:30 PM" becomes 22:30, and a row with TotalHr 3 and TotalMin 45
        /// adds 225 minutes to give 02:15. That row stores TotalMinutes 215, hhMM 15, hmmAtt "02:15
        /// AM" and Day 1.
        /// </summary>
        private void GetTimeDifference(Class.Properties.PROP_CurBookingVars obj)
        {
            dtFromCity = ITSDatabase.GetToCityByMainFromCity(obj);
            int hr = 000, mn = 00;
            // A start time shorter than five characters is split on ':' as a 24-hour value.
            if (obj.JM_JourneyStartTime.ToString().Length<5)
            {
                string[] jrnyTime = obj.JM_JourneyStartTime.Split(':');
                hr = AppShared.ConvertToInt32(jrnyTime[0]);
                mn = AppShared.ConvertToInt32(jrnyTime[1]);
            }
            else
            {
                // Longer values are read as "h:mm" followed by a space and AM or PM.
                string[] jrnyTime = obj.JM_JourneyStartTime.Split(' ');
                string[] jrnyTime1 = jrnyTime[0].Split(':');
                hr = AppShared.ConvertToInt32(jrnyTime1[0]);
                // Converts to 24-hour time: "12 PM" stays 12, any other PM hour gains 12, and "12
                // AM" becomes 0.
                if(jrnyTime[1].Trim().ToUpper() == "PM" && hr == 12)
                {
                    hr = 12;
                }
                else if (jrnyTime[1].Trim().ToUpper() == "PM")
                {
                    hr = hr + 12;
                }
                else if (jrnyTime[1].Trim().ToUpper() == "AM" && hr == 12)
                {
                    hr = 0;
                }
                mn = AppShared.ConvertToInt32(jrnyTime1[1]);
            }
            // With no rows the grid is not rebound and keeps its earlier data source.
            if (dtFromCity.Rows.Count > 0)
            {
                // The added columns go on a copy, so dtFromCity keeps its loaded shape.
                DataTable dt1 = dtFromCity.Copy();
                dbTmpDateTime = new DateTime(2015, 10, 10, hr, mn, 00);

                dt1.Columns.Add("TotalMinutes", typeof(int));
                DataColumn dw = dt1.Columns.Add("hhMM", typeof(int));
                DataColumn dj = dt1.Columns.Add("hmmAtt", typeof(string));
                DataColumn dj1 = dt1.Columns.Add("Day", typeof(int));

                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    DateTime s = new DateTime(2015, 10, 10, hr, mn, 00);
                    s = s.AddMinutes(AppShared.ConvertToInt32(dt1.Rows[i]["TotalHr"]) * 60 + (AppShared.ConvertToInt32(dt1.Rows[i]["TotalMin"])));
                    // Holds the arrival time as an HHmm integer, not a count of minutes; 02:15 is
                    // stored as 215.
                    dt1.Rows[i]["TotalMinutes"] = AppShared.ConvertToInt32(s.ToString("HHmm"));
                    // Holds only the minute part of the arrival time.
                    dt1.Rows[i]["hhMM"] = AppShared.ConvertToInt32(s.Minute.ToString());
                    dt1.Rows[i]["hmmAtt"] = s.ToString("hh:mm tt");
                    // The base date falls mid-month, so subtracting day numbers gives 0 for a
                    // same-day arrival and 1 for the next day.
                    dt1.Rows[i]["Day"] = s.Day - dbTmpDateTime.Day;
                }
                dgvraFare.DataSource = dt1;
            }
        }
    }
}
