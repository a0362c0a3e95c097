/*
 * Shows, on a form of check boxes, the rights of the current user held in AppShared and several
 * settings held in SyteVel, and fills the booking date pickers and a route time label from the
 * server clock. All of it happens in the Load handler, which copies each value into a control's
 * Checked, Value or Text once; nothing shown writes a control's state back. The handler yields to
 * the message loop between groups of assignments. A key release can close the form, and Dispose
 * releases componentContainer before the base form cleans up.
 */
using System;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSAccessibility : Form
    {
        // Control state on load
        private void ITSAccessibility_Load(object sender, EventArgs e)
        {
            // Booking booleans
            chkBookingConfirmTKT.Checked = AppShared.UserRightsBoooking.BookingConfirmTKT;
            // Each box in this block takes the same-named bool of AppShared.UserRightsBoooking, in
            // Booking, Modify and Cancel triples per ticket type; the value is read only here at
            // load, so a later change to the rights object is not reflected until the form loads
            // again.
            chkModifyConfirmTKT.Checked = AppShared.UserRightsBoooking.ModifyConfirmTKT;
            chkCancelConfirmTKT.Checked = AppShared.UserRightsBoooking.CancelConfirmTKT;
            chkBookingPhoneTKT.Checked = AppShared.UserRightsBoooking.BookingPhoneTKT;
            chkModifyPhoneTKT.Checked = AppShared.UserRightsBoooking.ModifyPhoneTKT;
            chkCancelPhoneTKT.Checked = AppShared.UserRightsBoooking.CancelPhoneTKT;
            chkBookingAgentTKT.Checked = AppShared.UserRightsBoooking.BookingAgentTKT;
            chkModifyAgentTKT.Checked = AppShared.UserRightsBoooking.ModifyAgentTKT;
            chkCancelAgentTKT.Checked = AppShared.UserRightsBoooking.CancelAgentTKT;
            chkBookingBranchTKT.Checked = AppShared.UserRightsBoooking.BookingBranchTKT;
            chkModifyBranchTKT.Checked = AppShared.UserRightsBoooking.ModifyBranchTKT;
            chkCancelBranchTKT.Checked = AppShared.UserRightsBoooking.CancelBranchTKT;
            chkBookingGuestTKT.Checked = AppShared.UserRightsBoooking.BookingGuestTKT;
            chkModifyGuestTKT.Checked = AppShared.UserRightsBoooking.ModifyGuestTKT;
            chkCancelGuestTKT.Checked = AppShared.UserRightsBoooking.CancelGuestTKT;
            chkBookingBankCardTKT.Checked = AppShared.UserRightsBoooking.BookingBankCardTKT;
            chkModifyBankCardTKT.Checked = AppShared.UserRightsBoooking.ModifyBankCardTKT;
            chkCancelBankCardTKT.Checked = AppShared.UserRightsBoooking.CancelBankCardTKT;
            chkBookingCompanyCardTKT.Checked = AppShared.UserRightsBoooking.BookingCompanyCardTKT;
            chkModifyCompanyCardTKT.Checked = AppShared.UserRightsBoooking.ModifyCompanyCardTKT;
            chkCancelCompanyCardTKT.Checked = AppShared.UserRightsBoooking.CancelCompanyCardTKT;
            chkBookingAgentQuotaTKT.Checked = AppShared.UserRightsBoooking.BookingAgentQuotaTKT;
            chkModifyAgentQuotaTKT.Checked = AppShared.UserRightsBoooking.ModifyAgentQuotaTKT;
            chkCancelAgentQuotaTKT.Checked = AppShared.UserRightsBoooking.CancelAgentQuotaTKT;
            chkBookingOpenTKT.Checked = AppShared.UserRightsBoooking.BookingOpenTKT;
            chkModifyOpenTKT.Checked = AppShared.UserRightsBoooking.ModifyOpenTKT;
            chkCancelOpenTKT.Checked = AppShared.UserRightsBoooking.CancelOpenTKT;
            chkBookingWaitingTKT.Checked = AppShared.UserRightsBoooking.BookingWaitingTKT;
            chkModifyWaitingTKT.Checked = AppShared.UserRightsBoooking.ModifyWaitingTKT;
            chkCancelWaitingTKT.Checked = AppShared.UserRightsBoooking.CancelWaitingTKT;

            // Lets the message loop handle pending events such as repaints between groups of
            // assignments; the call is repeated at several points, so a long load does not leave
            // the window unresponsive.
            Application.DoEvents();

            // Other branch booleans
            chkOtherBranchModifyConfirmTKT.Checked = AppShared.UserRightsOtherBranch.ModifyConfirmTKT;
            // Rights over tickets of another branch come from AppShared.UserRightsOtherBranch, and
            // only Modify and Cancel pairs are read for them; no Booking box exists in this block.
            chkOtherBranchCancelConfirmTKT.Checked = AppShared.UserRightsOtherBranch.CancelConfirmTKT;
            chkOtherBranchModifyPhoneTKT.Checked = AppShared.UserRightsOtherBranch.ModifyPhoneTKT;
            chkOtherBranchCancelPhoneTKT.Checked = AppShared.UserRightsOtherBranch.CancelPhoneTKT;
            chkOtherBranchModifyAgentTKT.Checked = AppShared.UserRightsOtherBranch.ModifyAgentTKT;
            chkOtherBranchCancelAgentTKT.Checked = AppShared.UserRightsOtherBranch.CancelAgentTKT;
            chkOtherBranchModifyBranchTKT.Checked = AppShared.UserRightsOtherBranch.ModifyBranchTKT;
            chkOtherBranchCancelBranchTKT.Checked = AppShared.UserRightsOtherBranch.CancelBranchTKT;
            chkOtherBranchModifyGuestTKT.Checked = AppShared.UserRightsOtherBranch.ModifyGuestTKT;
            chkOtherBranchCancelGuestTKT.Checked = AppShared.UserRightsOtherBranch.CancelGuestTKT;
            chkOtherBranchModifyBankCardTKT.Checked = AppShared.UserRightsOtherBranch.ModifyBankCardTKT;
            chkOtherBranchCancelBankCardTKT.Checked = AppShared.UserRightsOtherBranch.CancelBankCardTKT;
            chkOtherBranchModifyCompanyCardTKT.Checked = AppShared.UserRightsOtherBranch.ModifyCompanyCardTKT;
            chkOtherBranchCancelCompanyCardTKT.Checked = AppShared.UserRightsOtherBranch.CancelCompanyCardTKT;
            chkOtherBranchModifyAgentQuotaTKT.Checked = AppShared.UserRightsOtherBranch.ModifyAgentQuotaTKT;
            chkOtherBranchCancelAgentQuotaTKT.Checked = AppShared.UserRightsOtherBranch.CancelAgentQuotaTKT;
            chkOtherBranchModifyOpenTKT.Checked = AppShared.UserRightsOtherBranch.ModifyOpenTKT;
            chkOtherBranchCancelOpenTKT.Checked = AppShared.UserRightsOtherBranch.CancelOpenTKT;
            chkOtherBranchModifyWaitingTKT.Checked = AppShared.UserRightsOtherBranch.ModifyWaitingTKT;
            chkOtherBranchCancelWaitingTKT.Checked = AppShared.UserRightsOtherBranch.CancelWaitingTKT;

            Application.DoEvents();

            // API / phone / online agent booleans
            chkBookingAPITKT.Checked = AppShared.UserRightsBoooking.BookingAPITKT;
            // Though headed separately, these boxes still read AppShared.UserRightsBoooking, the
            // same object as the first block.
            chkModifyAPITKT.Checked = AppShared.UserRightsBoooking.ModifyAPITKT;
            chkCancelAPITKT.Checked = AppShared.UserRightsBoooking.CancelAPITKT;
            chkBookingB2CTKT.Checked = AppShared.UserRightsBoooking.BookingB2CTKT;
            chkModifyB2CTKT.Checked = AppShared.UserRightsBoooking.ModifyB2CTKT;
            chkCancelB2CTKT.Checked = AppShared.UserRightsBoooking.CancelB2CTKT;
            chkBookingOnlineAgentTKT.Checked = AppShared.UserRightsBoooking.BookingOnlineAgentTKT;
            chkModifyOnlineAgentTKT.Checked = AppShared.UserRightsBoooking.ModifyOnlineAgentTKT;
            chkCancelOnlineAgentTKT.Checked = AppShared.UserRightsBoooking.CancelOnlineAgentTKT;
            chkBookingAPIPhoneTKT.Checked = AppShared.UserRightsBoooking.BookingAPIPhoneTKT;
            chkModifyAPIPhoneTKT.Checked = AppShared.UserRightsBoooking.ModifyAPIPhoneTKT;
            chkCancelAPIPhoneTKT.Checked = AppShared.UserRightsBoooking.CancelAPIPhoneTKT;
            // For the online agent phone and agent company card types, only Modify and Cancel
            // properties are read; there is no Booking box for either.
            chkModifyOnlineAgentPhoneTKT.Checked = AppShared.UserRightsBoooking.ModifyOnlineAgentPhoneTKT;
            chkCancelOnlineAgentPhoneTKT.Checked = AppShared.UserRightsBoooking.CancelOnlineAgentPhoneTKT;
            chkModifyAgentCompanyCard.Checked = AppShared.UserRightsBoooking.ModifyAgentCompanyCard;
            chkCancelAgentCompanyCard.Checked = AppShared.UserRightsBoooking.CancelAgentCompanyCard;

            // GA booleans
            chkAllowArrangementXFer.Checked = AppShared.UserRightsGA.AllowArrangementXFer;
            chkAllowRouteXFer.Checked = AppShared.UserRightsGA.AllowRouteXFer;
            chkAllowChartSMS.Checked = AppShared.UserRightsGA.AllowChartSMS;
            // This box and the next two take values from SyteVel rather than
            // AppShared.UserRightsGA, so they show a setting rather than a right of this user.
            chkCompanySMSActive.Checked = SyteVel.CompanySMSActive;
            chkCompanyAllowChartSMS.Checked = SyteVel.AllowChartSMS;
            chkHasPhoneAutoCancel.Checked = SyteVel.HasPhoneAutoCancel;
            // From here the boxes read AppShared.UserRightsGA again, apart from the one on
            // chkShowStopBookingRoute.
            chkAllowFareChange.Checked = AppShared.UserRightsGA.AllowFareChange;
            chkAllowRePrint.Checked = AppShared.UserRightsGA.AllowRePrint;
            chkAllowStopBooking.Checked = AppShared.UserRightsGA.AllowStopBooking;
            chkShowAllRoute.Checked = AppShared.UserRightsGA.ShowAllRoute;
            chkAllowModifyBFMin.Checked = AppShared.UserRightsGA.AllowModifyBFMin;
            chkAllowCancelBFmin.Checked = AppShared.UserRightsGA.AllowCancelBFmin;
            chkAllowBookingAFMin.Checked = AppShared.UserRightsGA.AllowBookingAFMin;
            // chkCancelAgentQuotaTKT was already set from UserRightsBoooking.CancelAgentQuotaTKT
            // in the first block; this later assignment from UserRightsGA.AllowCancelAgentQuota is
            // the value the box ends up showing.
            chkCancelAgentQuotaTKT.Checked = AppShared.UserRightsGA.AllowCancelAgentQuota;
            chkAllowBackDateCancel.Checked = AppShared.UserRightsGA.AllowBackDateCancel;
            chkShowUserCollection.Checked = AppShared.UserRightsGA.ShowUserCollection;
            // Like the three company boxes above, this one reads SyteVel and not the user's GA
            // rights.
            chkShowStopBookingRoute.Checked = SyteVel.ShowStopBookingRoute;
            // These two GA values are the only ones passed through AppShared.ConvertToBoolean
            // before being shown; every other GA value is assigned to Checked as it is.
            chkGA_AllowKMEntry.Checked = AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowKMEntry);
            chkGA_AllowPetrolPumpModule.Checked = AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowPetrolPumpModule);

            // Reports view booleans
            chkAllowCityPickUpWiseChart.Checked = AppShared.UserRightsForReportsView.AllowCityPickUpWiseChart;
            // All boxes in this block read AppShared.UserRightsForReportsView, one property per
            // report.
            chkAllowSubRouteWise.Checked = AppShared.UserRightsForReportsView.AllowSubRouteWise;
            chkAllowSubRouteWiseTicketCount.Checked = AppShared.UserRightsForReportsView.AllowSubRouteWiseTicketCount;
            chkAllowBranchUserWiseCollection.Checked = AppShared.UserRightsForReportsView.AllowBranchUserWiseCollection;
            chkAllowSeatNumberWiseChart.Checked = AppShared.UserRightsForReportsView.AllowSeatNumberWiseChart;
            chkAllowCityDropUpWiseChart.Checked = AppShared.UserRightsForReportsView.AllowCityDropUpWiseChart;
            chkAllowMainRouteWiseChart.Checked = AppShared.UserRightsForReportsView.AllowMainRouteWiseChart;
            chkAllowSeatAllocationChart.Checked = AppShared.UserRightsForReportsView.AllowSeatAllocationChart;
            chkAllowTimeBranchWiseMemo.Checked = AppShared.UserRightsForReportsView.AllowTimeBranchWiseMemo;
            chkAllowTimeAllBranchWiseMemo.Checked = AppShared.UserRightsForReportsView.AllowTimeAllBranchWiseMemo;
            chkAllowAllDayMemo.Checked = AppShared.UserRightsForReportsView.AllowAllDayMemo;
            chkAllowAllDayMemoBranchWise.Checked = AppShared.UserRightsForReportsView.AllowAllDayMemoBranchWise;
            chkAllowBooking_Cancel_ReportByRouteTime.Checked = AppShared.UserRightsForReportsView.AllowBooking_Cancel_ReportByRouteTime;
            chkAllowSeatArrangementReport.Checked = AppShared.UserRightsForReportsView.AllowSeatArrangementReport;

            Application.DoEvents();

            // Dates
            DateTime fromDate = AppShared.GetServerDateTime;
            // Server time, not the local clock, is the base for the range and the label, so they
            // follow the server even if this machine's clock differs. routeTime and toDate start
            // equal to it; DateTime is a value type, so shifting fromDate next leaves them
            // unchanged.
            DateTime routeTime = fromDate;
            DateTime toDate = fromDate;
            // The range runs BackDateDayShow days back and AdvancedDateDayShow days ahead; with
            // server time 10:00, a back value of 2 and an advance value of 5, the from picker
            // shows 10:00 two days earlier and the to picker 10:00 five days later. The values are
            // set before the format, so the pickers hold the right moment whatever the display.
            fromDate = fromDate.AddDays(-SyteVel.BackDateDayShow);
            toDate = toDate.AddDays(SyteVel.AdvancedDateDayShow);
            dtpBookingFrom.Value = fromDate;
            dtpBookingTo.Value = toDate;
            // The picker format comes from a call on A given a number and cast to
            // DateTimePickerFormat; the two pickers pass different numbers for Format but the same
            // call and argument for CustomFormat.
            dtpBookingFrom.Format = (DateTimePickerFormat)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(68306);
            dtpBookingFrom.CustomFormat = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(28338);
            dtpBookingTo.Format = (DateTimePickerFormat)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(68310);
            dtpBookingTo.CustomFormat = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(28338);
            // The label shows the moment MinutesForRoute minutes before server time; with server
            // time 10:00 and a value of 30, routeTime becomes 09:30 on the same day.
            routeTime = routeTime.AddMinutes(-SyteVel.MinutesForRoute);
            // The label text joins a prefix string with routeTime formatted by a pattern string,
            // both returned by calls on A with fixed arguments.
            lblRouteTime.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(138200)
                + routeTime.ToString(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(138245));

            Application.DoEvents();
        }

        private void ITSAccessibility_KeyUp(object sender, KeyEventArgs e)
        {
            // Compares the released key with a key code from a call on A cast to Keys; any other
            // key leaves the form open.
            if (e.KeyCode == (Keys)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(68314))
            {
                // For a form opened with Show, Close also disposes it; for one opened with
                // ShowDialog, Close only hides it and the caller remains responsible for
                // disposing.
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call and false from the finalizer; only in
            // the first case are managed objects such as componentContainer released.
            if (disposing)
            {
                // The null check covers a form whose componentContainer was never created, so
                // Dispose does not throw in that case.
                if (componentContainer != null)
                {
                    componentContainer.Dispose();
                }
            }
            // The base call runs for both values of disposing and comes last, after this form's
            // own resources are released.
            base.Dispose(disposing);
        }
    }
}
