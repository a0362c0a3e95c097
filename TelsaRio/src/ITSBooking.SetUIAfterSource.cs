/*
 * Switches the booking form's layout to match the chosen booking source by showing, hiding,
 * enabling and checking form-level controls, then placing the one active panel at a fixed spot and
 * size. SetUIAfterSource first resets shared controls to a hidden or disabled baseline. It then
 * takes one of three paths: sources other than IBC and IBD get the passenger-info and quota
 * panels, IBD gets the client panel with the no-payment box forced on, and IBC gets only the
 * pass-details panel. For IBC it also redraws held seats from the cached seat-state table when the
 * transaction type is SQL.
 */
using System.Windows.Forms;
using static TelsaRio.AppShared;
using System.Data;
using System;
using System.Runtime.CompilerServices;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using System.Drawing;

namespace TelsaRio
{
    /// <summary>
    /// partial class ITSBooking
    /// </summary>
    public partial class ITSBooking : Form
    {
#pragma warning disable

        private TelsaRio.Class.Properties.PROP_CurBookingVars curBookingVar = new Class.Properties.PROP_CurBookingVars();
        /// <summary>
        /// Only TransSQL lets SetUIAfterSource show the held-seat list from the cache.
        /// </summary>
        private TransactionType vTransType = AppShared.TransactionType.TransSQL;
        /// <summary>
        /// Seat-state rows read by SetUIAfterSource for IBC. The table starts empty, so no held
        /// seats are shown until rows are added; a null value also skips the list.
        /// </summary>
        private DataTable seatstateDt_Cache = new DataTable();
        private CheckBox ch_waitlist = new CheckBox();
        private Panel panel_IBC_Client = new Panel();
        private Panel panelPassenger = new Panel();
        private Panel panelCustAddress = new Panel();
        private Panel panelBookingQuota_Reservation = new Panel();
        private Panel pnBookingPassInfo = new Panel();
        private GroupBox groupBoxPaymentType = new GroupBox();
        private Label lbOBBookingNo = new Label();
        private Label lbMilitary = new Label();
        private Panel panelBookingPassInfo = new Panel();
        private TextBox textBoxMilitaryName = new TextBox();
        private TextBox textBoxOBBookingNo = new TextBox();
        private Label lbOBBookingNameMil = new Label();
        private Panel panel_IBC_PassDetails = new Panel();
        private CheckBox ch_CustomizedNoPayment = new CheckBox();
        public DateTimePicker DtpDateTime = new DateTimePicker();
        private Label label_MultyDate = new Label();
        private DateTimePicker DTP_MultyDate = new DateTimePicker();
        private CheckBox ch_Multy_Date = new CheckBox();

        /// <summary>
        /// Every path ends in a return or in the catch, and the only effect is on control state.
        /// </summary>
        private void SetUIAfterSource(AppShared.BookingType vBookingSource)
        {
            try
            {
                int higth = 555; int width = 1200; int left = 100; int top = 60;
                // Final geometry shared by whichever panel is shown: width 1024 - 10 - 5 - 2 =
                // 1007, left 8 + 5 = 13, height 142, top 63.
                higth = 142; width = 1024 - 10 - 5 - 2; left = 8 + 5; top = 63;
                // Baseline for every source: pass-info, quota and OB booking number are hidden,
                // and the no-payment box is disabled until a branch re-enables it.
                panelBookingPassInfo.Visible = false;
                panelBookingQuota_Reservation.Visible = false;
                textBoxOBBookingNo.Visible = false;
                // The label follows the textbox, so both end up hidden.
                lbOBBookingNameMil.Visible = textBoxOBBookingNo.Visible;
                ch_CustomizedNoPayment.Enabled = false;
                // Any source other than IBC and IBD, such as City or Agent, takes this branch and
                // returns.
                if (!(vBookingSource == AppShared.BookingType.IBC || vBookingSource == AppShared.BookingType.IBD))
                {
                    panel_IBC_Client.Visible = false;
                    panel_IBC_PassDetails.Visible = false;
                    panelPassenger.Visible = false;
                    panelCustAddress.Visible = false;
                    groupBoxPaymentType.Visible = false;
                    panelBookingPassInfo.Visible = true;
                    panelBookingQuota_Reservation.Visible = true;
                    panelBookingPassInfo.Location = new Point(left, top);
                    panelBookingPassInfo.Size = new System.Drawing.Size(width, higth);
                    // City and Agent also clear the no-payment box, so a check left from an
                    // earlier IBC or IBD selection does not carry over.
                    if (vBookingSource == AppShared.BookingType.City || vBookingSource == AppShared.BookingType.Agent)
                    {
                        ch_CustomizedNoPayment.Checked = false;
                        ch_CustomizedNoPayment.Enabled = false;
                    }
                    return;
                }
                // IBC and IBD share this setup before splitting below.
                panel_IBC_Client.Visible = true;
                panel_IBC_PassDetails.Visible = true;
                panelPassenger.Visible = true;
                panelCustAddress.Visible = true;
                groupBoxPaymentType.Visible = true;
                panelBookingPassInfo.Visible = false;
                panel_IBC_Client.Location = new Point(left, top);
                panel_IBC_Client.Size = new System.Drawing.Size(width, higth );
                // IBD keeps only the client panel and payment-type group visible, with no-payment
                // forced on and locked.
                if(vBookingSource == AppShared.BookingType.IBD)
                { 
                    panelPassenger.Visible = false;
                    panelCustAddress.Visible = false;
                    panel_IBC_PassDetails.Visible = false;
                    panelBookingQuota_Reservation.Visible = false;
                    ch_CustomizedNoPayment.Checked = true;
                    ch_CustomizedNoPayment.Enabled = false;

                    // The waitlist box is removed only when it is currently shown and the user
                    // lacks the soft-booking right; it is unchecked first so its value is not left
                    // set while hidden.
                    if (ch_waitlist.Visible && UserRightsGA.GA_IBR_Allow_SoftBooking_Exe == false)
                    {
                        ch_waitlist.Checked = false;
                        ch_waitlist.Visible = false;
                    }
                    return;
                }
                // Only IBC reaches here; the no-payment box is checked and enabled exactly when
                // the IBC setting allows it.
                if(vBookingSource == AppShared.BookingType.IBC)
                {
                    ch_CustomizedNoPayment.Checked = AppShared.IBRSetting.IBC_Customized_No_Payment_Exe;
                    ch_CustomizedNoPayment.Enabled = AppShared.IBRSetting.IBC_Customized_No_Payment_Exe;
                }
                // IBC ends with only the pass-details panel visible, since it was made visible
                // above, moved into the shared slot.
                panelBookingQuota_Reservation.Visible = false; ;
                panelPassenger.Visible = false;
                panelCustAddress.Visible = false;
                panel_IBC_Client.Visible = false;
                panelBookingPassInfo.Visible = false;
                groupBoxPaymentType.Visible = false;
                panel_IBC_PassDetails.Location = new Point(left, top);
                panel_IBC_PassDetails.Size = new System.Drawing.Size(width, higth);
                // A null cache or a non-SQL transaction type skips the held-seat list.
                if(seatstateDt_Cache == null || vTransType != AppShared.TransactionType.TransSQL)
                {
                    return;
                }
                // An empty table leaves the list untouched.
                if (seatstateDt_Cache.Rows.Count > 0)
                {
                    showHoldSeatlist(seatstateDt_Cache);
                }
                return;
            }
            catch (Exception ex)
            {
                // Any exception is logged with its full text and swallowed, so the form may be
                // left with only part of the layout applied.
                AppShared.SetErrorLog("ITSBooking.AfterSourceView ERROR: " + ex.ToString());
            }
        }
    }
}
