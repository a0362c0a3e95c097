/*
 * Handles two pieces of the booking form: a click on a pickup or drop label opens a modal SMS
 * popup for that stop, and the quick-option combo box is filled with a table of display texts and
 * option codes. Which quick options appear depends on company settings and user rights read when
 * the combo is bound. A helper checks the message board table for a matching message to decide
 * whether a paper ticket may be printed. The three parts share form state, such as the current
 * booking item and the message board table, but do not call each other here.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Text.RegularExpressions;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Events

        /// <summary>
        /// Handles clicks from labels listing pickup and drop points. The label's Name picks the
        /// mode and its Tag holds the point id, so every label wired to this handler needs a
        /// non-null Tag.
        /// </summary>
        protected void lblDropNames_Click(object sender, EventArgs e)
        {
            string DropName = string.Empty;
            string DropId = string.Empty;
            string IsDrop = string.Empty;

            Label lbl = sender as Label;

            // Only a label whose Name equals the text of system label 71175 is treated as the drop
            // side; any other label falls through to the pick up branch.
            if (lbl.Name == SysDataManager.GetSystemLabel(71175).Text)
            {
                DropName = lbl.Text;
                DropId = lbl.Tag.ToString();
                // The localized mode text, not a flag, is what the popup receives to tell drop
                // from pick up.
                IsDrop = SysDataManager.GetSystemLabel(125288).Text;//"Drop Off";
            }
            else
            {
                DropName = lbl.Text;
                DropId = lbl.Tag.ToString();
                IsDrop = SysDataManager.GetSystemLabel(125289).Text;//"Pick up";

            }


            // Fills the SMS property object from the booking currently selected on the form, plus
            // the session company, branch and user ids, so it reflects whichever booking was
            // current at click time.
            Class.Properties.Prop_SubrouteSms oPropSms = new Class.Properties.Prop_SubrouteSms();
            oPropSms.RouteNameDisplay = PROP_CurBookingVarsItem.RouteNameDisplay;
            oPropSms.RM_RouteID = PROP_CurBookingVarsItem.RM_RouteID;
            oPropSms.RTM_CityName = CityNametime;
            oPropSms.PickupID = DropId;
            oPropSms.PickUpName = DropName;
            oPropSms.JM_JourneyStartDate = PROP_CurBookingVarsItem.JM_JourneyStartDate;
            oPropSms.CM_RouteCompanyID = PROP_CurBookingVarsItem.CM_CompanyID;
            oPropSms.CM_SessionCompanyID = AppShared.Company_Id_Session;
            oPropSms.Branch_ID = AppShared.Branch_Id;
            oPropSms.User_ID = AppShared.Branch_User_Id;
            oPropSms.RT_RouteTimeID = PROP_CurBookingVarsItem.RT_RouteTimeID;
            oPropSms.PSI_IsSameDay = PROP_CurBookingVarsItem.PSI_IsSameDay;
            // The phone number starts empty, leaving it to the popup to collect.
            oPropSms.Phone_Number = "";

            // The property object is passed by ref together with the mode text, and ShowDialog
            // blocks until the popup closes.
            frmSubrouteSmsPopUp objFrmSMS = new frmSubrouteSmsPopUp(ref oPropSms, IsDrop);

            objFrmSMS.ShowDialog();
        }
        #endregion
        #region Constructors and Destructors
        #endregion
        #region Private Methods
        /// <summary>
        /// Rebuilds DtaQuickOption from scratch on each call and binds it to cmbQuickOption, so
        /// rows from an earlier call never carry over.
        /// </summary>
        private void BindQuickOptionComboBox()
        {

            DtaQuickOption = new DataTable();
            DataColumn col;

            // Creates two columns: display text (string) and option code (int). Both column names
            // come from system labels and must match the DisplayMember and ValueMember set at the
            // end.
            col = DtaQuickOption.Columns.Add(SysDataManager.GetSystemLabel(182424).Text, typeof(string));
            col = DtaQuickOption.Columns.Add(SysDataManager.GetSystemLabel(1).Text, typeof(int));

            // New Booking is always the first row, so it is the first entry shown in the combo
            // box.
            DataRow dra = DtaQuickOption.NewRow();
            dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182425).Text;//"New Booking";
            dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_NewBooking;
            DtaQuickOption.Rows.Add(dra);

            // From here, rows are added in a fixed order. Each guarded row appears only when its
            // company setting or user right is true; for example, with only PNR numbering enabled,
            // the list starts New Booking, Group Booking, Show Waiting Booking.
            if (ITSCompanySetting.OS_IsCompanyPNRNO)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182456).Text;//"Group Booking";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_GroupBooking;
                DtaQuickOption.Rows.Add(dra);
            }
            // The waiting and cancelled booking entries are added without any condition.
            dra = DtaQuickOption.NewRow();
            dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182457).Text;// "Show Waiting Booking";
            dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_ShowWaitingBooking;
            DtaQuickOption.Rows.Add(dra);
            dra = DtaQuickOption.NewRow();
            dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182405).Text;// "Show Cancelled Booking";
            dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_ShowCancelledBooking;
            DtaQuickOption.Rows.Add(dra);

            if (SyteVel.RightsForSetPendingAmount)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182458).Text;// "Pending Balance";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_PendingBalance;
                DtaQuickOption.Rows.Add(dra);

            }
            if (SyteVel.CanPrintCancelTicket)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182459).Text;// "Show Cancel Booking Print";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_ShowCancelBookingPrint;
                DtaQuickOption.Rows.Add(dra);
            }

            // Waitlisted Booking is unconditional and comes after any pending balance and cancel
            // print rows.
            dra = DtaQuickOption.NewRow();
            dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182460).Text;// "Waitlisted Booking";
            dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_WaitlistedBooking;
            DtaQuickOption.Rows.Add(dra);

            if (SyteVel.OS_AllowToShowPastBooking)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182461).Text;// "Show Past Bookings";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_ShowPastBookings;
                DtaQuickOption.Rows.Add(dra);
            }

            if (SyteVel.OS_LastLocationByBusNo)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182462).Text;// "Fetch Location by Bus No";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_FetchLocationbyBusNo;
                DtaQuickOption.Rows.Add(dra);
            }
            if (ITSCompanySetting.OS_IsApplyGST)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182463).Text;// "Add or Edit GST Number";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_AddEditGSTNumber;
                DtaQuickOption.Rows.Add(dra);
            }
            if (SyteVel.OS_PrintGSTInvoice)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182464).Text;// "Print Book GST Invoice";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_PrintBookGSTInvoice;
                DtaQuickOption.Rows.Add(dra);
            }
            if (SyteVel.OS_ESendGSTInvoice)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182465).Text;// "E-Send GST Invoice";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_EPrintBookGSTInvoice;
                DtaQuickOption.Rows.Add(dra);
            }
            if (SyteVel.IsBookingLog)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182466).Text;// "Show Booking Log";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_ShowBookingLog;
                DtaQuickOption.Rows.Add(dra);
            }
            if (SyteVel.IsFeedBack)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182467).Text;// "FeedBack Section";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_FeedbackSection;
                DtaQuickOption.Rows.Add(dra);
            }
            if (SyteVel.OS_PrintGSTInvoice)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182464).Text;// "Print Book GST Invoice";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_PrintBookGSTInvoice;
                DtaQuickOption.Rows.Add(dra);
            }
            // The two bank card options are gated by the user's GA rights rather than by company
            // or system settings.
            if (AppShared.UserRightsGA.GA_ConfirmToBankCard)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(179895).Text;// "Confirm";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_ConfirmToBankCard;
                DtaQuickOption.Rows.Add(dra);
            }
            if (AppShared.UserRightsGA.GA_BankCardToConfirm)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182468).Text;// "Bank card to confirm";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_BankCardToConfirm;
                DtaQuickOption.Rows.Add(dra);
            }
            if (SyteVel.OS_AllowToShowPastPhoneBooking)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(182469).Text;// "Show Past Phone Bookings";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_ShowPastPhoneBookings;
                DtaQuickOption.Rows.Add(dra);
            }
            // The drop details option appears only when the company allows multiple pickups.
            if (ITSCompanySetting.OS_AllowMultiplePickup)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(187441).Text; //"Details add Edit Drop";
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_AddDropOptions;
                DtaQuickOption.Rows.Add(dra);
            }
            if (ITSCompanySetting.OS_IsAllowToBankNoteEntry)
            {
                dra = DtaQuickOption.NewRow();
                dra[SysDataManager.GetSystemLabel(182424).Text] = SysDataManager.GetSystemLabel(183099).Text;//"Bank Notes"
                dra[SysDataManager.GetSystemLabel(1).Text] = Class.ENM_QuickOption.enm_AccountEntry;
                DtaQuickOption.Rows.Add(dra);
            }
            // The data source is set before ValueMember and DisplayMember, and both refer to the
            // column names created above.
            cmbQuickOption.DataSource = DtaQuickOption;
            cmbQuickOption.ValueMember = SysDataManager.GetSystemLabel(1).Text;
            cmbQuickOption.DisplayMember = SysDataManager.GetSystemLabel(182424).Text;

        }

        #endregion
        #region Public Methods
        /// <summary>
        /// Returns whether a paper ticket may be printed, based on the message board rows. It
        /// returns true by default when no row matches or an error occurs.
        /// </summary>
        private Boolean FnCanPrintCashReject(string Rejectcash)
        {
            Boolean Flag = true;
            try
            {
                // Works on a copy so the row filters below do not change the view of the shared
                // DtaSelMassegeBoard.
                DataTable newdatrow = DtaSelMassegeBoard.Copy();

                if (newdatrow.Rows.Count > 0)
                {
                    // First narrows the rows to those whose column, named by system label 7507,
                    // contains the text of system label 85578 anywhere in its value.
                    newdatrow.DefaultView.RowFilter = SysDataManager.GetSystemLabel(7507).Text + " like '" + "%" + SysDataManager.GetSystemLabel(85578).Text + "%'";
                }
                // ToTable materialises the filtered rows. When the table was already empty, no
                // filter was set and an empty copy results.
                newdatrow = newdatrow.DefaultView.ToTable();

                if (newdatrow.Rows.Count > 0)
                {
                    // Rejectcash is placed as-is into the filter expression, so it must be a
                    // literal the DataView expression parser accepts for the type of
                    // MB_ISMessageActive.
                    newdatrow.DefaultView.RowFilter = "MB_ISMessageActive" + " = " + Rejectcash;
                }
                // If the second filter leaves no rows, Flag stays true.
                newdatrow = newdatrow.DefaultView.ToTable();

                if (newdatrow.Rows.Count > 0)
                {
                    // Only the first remaining row decides: an MB_CanPrintPaperTicket of 2 gives
                    // true, and any other value, such as 1, gives false.
                    Flag = AppShared.ConvertToInt32(newdatrow.Rows[0]["MB_CanPrintPaperTicket"]) == 2;
                }
            }
            catch (Exception Ex)
            {
                // Exceptions are logged with the system label text prefixed and then swallowed.
                // Because the only assignment to Flag is the last step in the try block, a failure
                // leaves it true.
                AppShared.SetErrorLog(SysDataManager.GetSystemLabel(209131).Text + Ex.ToString());
            }
            return Flag;
        }
        #endregion
    }
}
