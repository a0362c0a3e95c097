/*
 * Adjusts seat counts in a route-time table by increments typed into the form and shows the result
 * in a grid; after background work it also posts a date window to a REST service. Both button
 * handlers pass a copy of dtRouteTimeMatrix to bgVe_DoWork. That method filters the rows, shifts
 * each positive seat column by its control's value, floors negatives at zero, keeps the result in
 * dtFilteredFare and displays it in grdFare. bgVe_DoWork2 repeats these steps for grdSeatAddition
 * with other controls and lists, but has no journey-type filter and does not set dtFilteredFare.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using System.Net;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        /// <summary>
        /// Runs when the background worker finishes: shows lblWait only when
        /// ShowCapacityProtectionButton is non-zero, then, unless RunAsLocal is set, posts to
        /// UpdateServerCode for the current company, route and schedule.
        /// </summary>
        private void bgVe_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (AppShared.ShowCapacityProtectionButton != 0)
                lblWait.Visible = true;
            else
                lblWait.Visible = false;

            string dtFrom; ;
            string dtTo;
            string UrlCapacity;
            
            // Both ends of the window are offsets from today, so offsets 0 and 7 give a range from
            // today to a week later, each formatted as yyyy-MM-dd for the query string.
            DateTime fdDate = DateTime.Today;
            DateTime DispDayFrom = fdDate.AddDays(AppShared.DispCapacityDayFrom);
            dtFrom = DispDayFrom.ToString("yyyy-MM-dd");

            DateTime todaydate=DateTime.Today;
            DateTime DispDayTo = todaydate.AddDays(AppShared.DispCapacityDayTo);
            dtTo = DispDayTo.ToString("yyyy-MM-dd");

            try
            {
                if (!AppShared.RunAsLocal)
                {
                    WebClient client = new WebClient();
                    UrlCapacity = AppShared.RestWebUrl + "api/UpdateServerCode?CompanyCode=" + AppShared.Company_Id_Session + "&RouteCode=" + objBookingVars.RM_RouteID 
                        +"&ScheduleCode=" + objBookingVars.RT_RouteTimeID + "&DateFrom=" + dtFrom +"&DateTo=" + dtTo;


                    // Sends an empty body; the returned string is not used.
                    string s = client.UploadString(UrlCapacity, "", "");
                    
                }
            }
            catch (Exception ex)
            {
                // Any failure, network errors included, is only logged with the same query values,
                // so the user is not told.
                AppShared.SetErrorLog("Company: " + AppShared.Company_Id_Session + "&RouteCode=" + objBookingVars.RM_RouteID + "&ScheduleCode=" + objBookingVars.RT_RouteTimeID + "&DateFrom=" + dtFrom + "&DateTo=" + dtTo + " >>> " + ex);
            }
        }
        /// <summary>
        /// Passes a copy so the filtering and seat changes in bgVe_DoWork leave dtRouteTimeMatrix
        /// itself untouched.
        /// </summary>
        private void btnCapacityProtection_Click(object sender, EventArgs e)
        {
            bgVe_DoWork(dtRouteTimeMatrix.Copy());
        }

        /// <summary>
        /// Runs the same recalculation as the capacity-protection button, from a fresh copy of
        /// dtRouteTimeMatrix.
        /// </summary>
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            bgVe_DoWork(dtRouteTimeMatrix.Copy());
        }

        private void bgVe_DoWork(DataTable mAllBk)
        {
            // With chkAllJourney unchecked, only rows with TypeOfJourney 1 remain; ToTable builds
            // a new table from the filtered view.
            if (!chkAllJourney.Checked)
            {
                mAllBk.DefaultView.RowFilter = "TypeOfJourney=1";
                mAllBk = mAllBk.DefaultView.ToTable();
            }
            // The table is replaced by what FilterCityPairs returns for grdFare and the two city
            // lists; both column arguments here are OnboardPointOrder.
            mAllBk = FilterCityPairs(grdFare, mAllBk.Copy(), lstFromCity, lstToCity, "OnboardPointOrder", "OnboardPointOrder");

            foreach (DataRow DR2 in mAllBk.Rows)
            {
                // Only counts already above zero are shifted, so a zero stays zero: Seat 0 with
                // increment 5 stays 0, while Seat 10 with increment 5 becomes 15.
                if (AppShared.ConvertToInt32(DR2["Seat"]) > 0)
                    DR2["Seat"] = AppShared.ConvertToInt32(DR2["Seat"]) + AppShared.ConvertToInt32(c1ad30293958368503a52d0c44aaf7c1d.Text);

                if (AppShared.ConvertToInt32(DR2["HSeat"]) > 0)
                    DR2["HSeat"] = AppShared.ConvertToInt32(DR2["HSeat"]) + AppShared.ConvertToInt32(ce44029ed3dc2573587bef0eb79fc543a.Text);   

                if (AppShared.ConvertToInt32(DR2["TSeat"]) > 0)
                    DR2["TSeat"] = AppShared.ConvertToInt32(DR2["TSeat"]) + AppShared.ConvertToInt32(cf2bb0e86fcb77d4971e47ebf68a5cd66.Text);

                if (AppShared.ConvertToInt32(DR2["CSeat"]) > 0)
                    DR2["CSeat"] = AppShared.ConvertToInt32(DR2["CSeat"]) + AppShared.ConvertToInt32(c520602f8517a906311a9827938e4c1e3.Text);

                if (AppShared.ConvertToInt32(DR2["SSeat"]) > 0)
                    DR2["SSeat"] = AppShared.ConvertToInt32(DR2["SSeat"]) + AppShared.ConvertToInt32(c888654d85e1823ae33cd563e92bdb18d.Text);

                if (AppShared.ConvertToInt32(DR2["DSeat"]) > 0)
                    DR2["DSeat"] = AppShared.ConvertToInt32(DR2["DSeat"]) + AppShared.ConvertToInt32(cd430550c7e9d32bd2758c2ee21b1a2e6.Text);


                // A negative increment can push a count below zero, and these checks floor it:
                // Seat 10 with increment -15 gives -5, then 0.
                if (AppShared.ConvertToInt32(DR2["Seat"]) < 0)
                    DR2["Seat"] = 0;

                if (AppShared.ConvertToInt32(DR2["HSeat"]) < 0)
                    DR2["HSeat"] = 0;

                if (AppShared.ConvertToInt32(DR2["TSeat"]) < 0)
                    DR2["TSeat"] = 0;

                if (AppShared.ConvertToInt32(DR2["CSeat"]) < 0)
                    DR2["CSeat"] = 0;

                if (AppShared.ConvertToInt32(DR2["SSeat"]) < 0)
                    DR2["SSeat"] = 0;

                if (AppShared.ConvertToInt32(DR2["DSeat"]) < 0)
                    DR2["DSeat"] = 0;

                // Commits the edits after each row, so the copies made below hold rows in the
                // unchanged state.
                mAllBk.AcceptChanges();
            }
            // dtFilteredFare gets its own copy, separate from the one handed to grdFare.
            dtFilteredFare = mAllBk.Copy();
            ShowTableInGrid(grdFare, mAllBk.Copy(), true);
        }

        /// <summary>
        /// Follows bgVe_DoWork for grdSeatAddition, using lstCountry, lstDestination and its own
        /// six controls, but with no TypeOfJourney filter.
        /// </summary>
        private void bgVe_DoWork2(DataTable mAllBk)
        {
            // Unlike bgVe_DoWork, the two column arguments differ: OnboardPointOrder and
            // OffboardPointOrder.
            mAllBk = FilterCityPairs(grdSeatAddition, mAllBk.Copy(), lstCountry, lstDestination, "OnboardPointOrder", "OffboardPointOrder");

            foreach (DataRow DR2 in mAllBk.Rows)
            {
                // The same rule holds here: only positive counts are shifted, so zero columns stay
                // zero.
                if (AppShared.ConvertToInt32(DR2["Seat"]) > 0)
                    DR2["Seat"] = AppShared.ConvertToInt32(DR2["Seat"]) + AppShared.ConvertToInt32(c76844d6cd729cebbe86292edf381b5d0.Text);

                if (AppShared.ConvertToInt32(DR2["HSeat"]) > 0)
                    DR2["HSeat"] = AppShared.ConvertToInt32(DR2["HSeat"]) + AppShared.ConvertToInt32(c7cc692fd4ee8c46155f5653b20ddacd6.Text);

                if (AppShared.ConvertToInt32(DR2["TSeat"]) > 0)
                    DR2["TSeat"] = AppShared.ConvertToInt32(DR2["TSeat"]) + AppShared.ConvertToInt32(c8e8b7cdc224ba0bd48e6639830ae88ba.Text);

                if (AppShared.ConvertToInt32(DR2["CSeat"]) > 0)
                    DR2["CSeat"] = AppShared.ConvertToInt32(DR2["CSeat"]) + AppShared.ConvertToInt32(c1a327d5f7b8566f0b13d32856613723b.Text);

                if (AppShared.ConvertToInt32(DR2["SSeat"]) > 0)
                    DR2["SSeat"] = AppShared.ConvertToInt32(DR2["SSeat"]) + AppShared.ConvertToInt32(c670ff574dc418960b03886cf17306f99.Text);

                if (AppShared.ConvertToInt32(DR2["DSeat"]) > 0)
                    DR2["DSeat"] = AppShared.ConvertToInt32(DR2["DSeat"]) + AppShared.ConvertToInt32(cf607f97e44f25544a1c376dac1eec762.Text);


                // Floors any count that a negative increment pushed below zero.
                if (AppShared.ConvertToInt32(DR2["Seat"]) < 0)
                    DR2["Seat"] = 0;

                if (AppShared.ConvertToInt32(DR2["HSeat"]) < 0)
                    DR2["HSeat"] = 0;

                if (AppShared.ConvertToInt32(DR2["TSeat"]) < 0)
                    DR2["TSeat"] = 0;

                if (AppShared.ConvertToInt32(DR2["CSeat"]) < 0)
                    DR2["CSeat"] = 0;

                if (AppShared.ConvertToInt32(DR2["SSeat"]) < 0)
                    DR2["SSeat"] = 0;

                if (AppShared.ConvertToInt32(DR2["DSeat"]) < 0)
                    DR2["DSeat"] = 0;

                mAllBk.AcceptChanges();
            }

            // The result is only displayed; nothing keeps a copy of it the way dtFilteredFare does
            // in bgVe_DoWork.
            ShowTableInGrid(grdSeatAddition, mAllBk.Copy(), true);
        }
    }
}
