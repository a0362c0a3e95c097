/*
 * Adjusts the booking form's panels and drop-down lists to suit the transaction type it is given.
 * ShowBookingTypeControls picks a set of visible panels for each type, then, for some types, fills
 * or selects combo boxes. In the types that book on behalf of another company, a session with
 * Superadmin rights whose company matches CM_CompanyID, when CM_CompanyID differs from
 * CM_CompanyID_BookedBY, gets combos bound to copies of the other company's cached tables and the
 * method returns early. Otherwise the method falls through to this company's own defaults, such as
 * the branch city or the guest type list.
 */
using System.Data;
using System.Windows.Forms;
using static TelsaRio.AppShared;



namespace TelsaRio
{
    using static AppShared;

    public partial class ITSBooking : Form
    {
                /// <summary>
                /// Type values not matched by any branch below change nothing on the form; the
                /// first matching branch wins, and every branch ends the method.
                /// </summary>
                private void ShowBookingTypeControls(AppShared.TransactionType bookingType)
                {
                    // Lets pending window messages run before the panels are shown or hidden.
                    Application.DoEvents();

                    if (bookingType == AppShared.TransactionType.DepartureAirport)
                    {
                        pnlDepartureAirport.Visible = true;
                        lblAgent.Visible = true;
                        pnlAgent.Visible = true;
                        pnlExtra1.Visible = false;
                        pnlExtra2.Visible = false;
                        pnlExtra3.Visible = false;
                        pnlBookedBy.Visible = false;
                    }
                    else if (bookingType == AppShared.TransactionType.Voucher)
                    {
                        pnlDepartureAirport.Visible = false;
                        lblAgent.Visible = true;
                        pnlAgent.Visible = true;
                        pnlExtra1.Visible = false;
                        pnlExtra2.Visible = false;
                        pnlExtra3.Visible = false;
                        pnlBookedBy.Visible = false;
                    }
                    else if (bookingType == AppShared.TransactionType.Normal ||
                        bookingType == AppShared.TransactionType.WindowActiveBooking ||
                        bookingType == AppShared.TransactionType.BookingForOtherComany
                        )
                    {
                        pnlBookedBy.Visible = true;
                        // The other-company path needs all three checks: the master company
                        // differs from the booked-by company, the session belongs to the master
                        // company, and the user is Superadmin. If any one fails, the code below
                        // loads this company's defaults.
                        if (Cls_ITSMaster.CM_CompanyID != Cls_ITSMaster.CM_CompanyID_BookedBY)
                        {
                            if (AppShared.Company_Id_Session == Cls_ITSMaster.CM_CompanyID
                             && myRightsType == UserRightsType.Superadmin)
                            {
                                // Stays true only while the other company's agent tables are
                                // bound, and is cleared again before the early return.
                                isLoadingOtherCompany = true; // this flag for other copmany booking last screen

                                DataTable dt_Other_Company = new DataTable();

                                // Copy gives the combo its own table, so later binding does not
                                // work on the cached rows themselves.
                                dt_Other_Company = Cls_ITSMaster.OtherComapany_tblAgentCity.Copy();
                                // DataSource is set before ValueMember and DisplayMember, and
                                // SelectedValue is set last, so the stored ID is matched against
                                // the CityID column.
                                cmbAgentCity.DataSource = dt_Other_Company;
                                cmbAgentCity.ValueMember = AppShared.tblAgentCity_Fld.CityID;
                                cmbAgentCity.DisplayMember = AppShared.tblAgentCity_Fld.CityName;
                                cmbAgentCity.SelectedValue = Cls_ITSMaster.OtherCompany_AgentCityID;

                                dt_Other_Company = Cls_ITSMaster.OtherComapany_tblAgent.Copy();
                                cmbAgentName.DataSource = dt_Other_Company;
                                cmbAgentName.ValueMember = AppShared.tblAgent_Fld.AgentID;
                                cmbAgentName.DisplayMember = AppShared.tblAgent_Fld.AgentName;
                                cmbAgentName.SelectedValue = Cls_ITSMaster.OtherCompany_AgentID;

                                isLoadingOtherCompany = false;
                                // Returning here skips the panel settings below, so
                                // pnlDepartureAirport, lblAgent, pnlAgent and the extra panels
                                // keep whatever visibility they had before.
                                return;
                            }
                        }

                        pnlDepartureAirport.Visible = false;
                        lblAgent.Visible = true;
                        pnlAgent.Visible = true;
                        pnlExtra1.Visible = false;
                        pnlExtra2.Visible = false;
                        pnlExtra3.Visible = false;

                        try
                        {

                            // Picks the default agent city from the branch table. With
                            // Branch_CityId 5 and branches in cities 3 and 5, the filtered copy
                            // has a row, so city 5 is selected. If the branches are only in city
                            // 3, the filter leaves no rows and the first branch's city, 3, is
                            // used. If Branch_dt is empty, no city is selected.
                            DataTable dt = Branch_dt.Copy();
                            // The filter is set only on a table that has rows; on an empty table
                            // ToTable simply returns an empty table.
                            if (dt.Rows.Count > 0)
                            { dt.DefaultView.RowFilter = tblBranch_Fld.CityID + "=" + AppShared.Branch_CityId; }
                            dt = dt.DefaultView.ToTable();
                            if (dt.Rows.Count > 0)
                            { cmbAgentCity.SelectedValue = AppShared.Branch_CityId; }
                            else if (Branch_dt.Rows.Count > 0)
                            { cmbAgentCity.SelectedValue = AppShared.ConvertToInt32(Branch_dt.Rows[0][tblBranch_Fld.CityID]); }


                            // Runs after the city is chosen, so the agent names are loaded with
                            // the city already selected.
                            Get_AgentName();
                        }
                        catch { }
                    }
                    else if (bookingType == AppShared.TransactionType.BookingInOutForOtherComany)
                    {
                        // Both agent controls are hidden here, and only the booked-by panel is
                        // shown.
                        pnlDepartureAirport.Visible = false;
                        lblAgent.Visible = false;
                        pnlAgent.Visible = false;
                        pnlExtra1.Visible = false;
                        pnlExtra2.Visible = false;
                        pnlExtra3.Visible = false;
                        pnlBookedBy.Visible = true;

                        if (Cls_ITSMaster.CM_CompanyID != Cls_ITSMaster.CM_CompanyID_BookedBY)
                        {
                            if (AppShared.Company_Id_Session == Cls_ITSMaster.CM_CompanyID
                             && myRightsType == UserRightsType.Superadmin)
                            {
                                isLoadingOtherCompany = true; // this flag for other copmany booking last screen

                                DataTable dt_Other_Company = new DataTable();

                                // Binds the branch combo to the other company's branch copy and
                                // selects its stored branch, the same way the agent combos are
                                // bound for the normal types.
                                dt_Other_Company = Cls_ITSMaster.OtherComapany_tblBranch.Copy();
                                cmbBranchName.DataSource = dt_Other_Company;
                                cmbBranchName.ValueMember = AppShared.tblBranch_Fld.BranchID;
                                cmbBranchName.DisplayMember = AppShared.tblBranch_Fld.BranchName;
                                cmbBranchName.SelectedValue = Cls_ITSMaster.OtherCompany_BranchID;

                                dt_Other_Company = Cls_ITSMaster.OtherComapany_tblBranchUser.Copy();
                                cmbBranchUser.DataSource = dt_Other_Company;
                                cmbBranchUser.ValueMember = AppShared.tblBranchUser_Fld.BranchUserID;
                                // The branch user combo shows the UserType column as its text,
                                // while its value is BranchUserID.
                                cmbBranchUser.DisplayMember = AppShared.tblBranchUser_Fld.UserType;
                                cmbBranchUser.SelectedValue = Cls_ITSMaster.OtherCompany_BranchUserID;

                                isLoadingOtherCompany = false;
                                return;
                            }
                        }

                        // Runs only when the other-company binding above did not return early.
                        LoadBookingList(); // decsion making booking list
                    }
                    else if (bookingType == AppShared.TransactionType.Decision)
                    {
                        pnlDepartureAirport.Visible = false;
                        lblAgent.Visible = false;
                        pnlAgent.Visible = false;
                        pnlExtra1.Visible = false;
                        pnlExtra2.Visible = false;
                        pnlExtra3.Visible = false;

                        pnlBookedBy.Visible = true;
                        // Whether the guest type label and panel appear comes from the SyteVel
                        // setting, not from the booking type.
                        lblGuestType.Visible = SyteVel.CDH_AskGuestTypeID;
                        pnlGuestType.Visible = SyteVel.CDH_AskGuestTypeID;

                        if (Cls_ITSMaster.CM_CompanyID != Cls_ITSMaster.CM_CompanyID_BookedBY)
                        {
                            if (AppShared.Company_Id_Session == Cls_ITSMaster.CM_CompanyID && myRightsType == UserRightsType.Superadmin)
                            {
                                // this flag for other copmany booking last screen
                                isLoadingOtherCompany = true;
                                DataTable dt_Other_Company = new DataTable();

                                // Only the guest type combo is bound to other-company data in this
                                // branch, and its stored ID is selected by value.
                                dt_Other_Company = Cls_ITSMaster.OtherComapany_tblGuestType.Copy();
                                cmbGuestType.DataSource = dt_Other_Company;
                                cmbGuestType.ValueMember = AppShared.tblGuestType_Fld._GuestTypeID;
                                cmbGuestType.DisplayMember = AppShared.tblGuestType_Fld._GuestType;
                                cmbGuestType.SelectedValue = Cls_ITSMaster.OtherCompany_GuestTypeID;

                                isLoadingOtherCompany = false;
                                return;
                            }
                        }

                        // Loads this company's guest types when the other-company path does not
                        // apply.
                        LoadGuestTypes();  // guest type loadiong 
                        // SelectedIndex is a position in the list, so an empty list is skipped;
                        // assigning an index that is out of range on a non-empty list would throw
                        // ArgumentOutOfRangeException.
                        if (cmbGuestType.Items.Count > 0)
                        {
                            // GuestTypeID_Indv is used here as a list position, not as a value
                            // matched through ValueMember.
                            cmbGuestType.SelectedIndex = AppShared.GuestTypeID_Indv;
                        }

                    }
                    else if (bookingType == AppShared.TransactionType.Banquet)
                    {
                        // Banquet hides every panel this method controls, including booked-by.
                        pnlDepartureAirport.Visible = false;
                        lblAgent.Visible = false;
                        pnlAgent.Visible = false;
                        pnlExtra1.Visible = false;
                        pnlExtra2.Visible = false;
                        pnlExtra3.Visible = false;
                        pnlBookedBy.Visible = false;

                        // The card type combo is bound to ITSDatabase.Dt_BankCardType itself, not
                        // to a copy, unlike the other-company bindings in this method.
                        cmbCCType.DataSource = ITSDatabase.Dt_BankCardType;
                        cmbCCType.ValueMember = tblBankCardType_Fld._CC_ID;
                        cmbCCType.DisplayMember = tblBankCardType_Fld._CCName;

                    }
                    else if (bookingType == AppShared.TransactionType.VoucherBooking || bookingType == AppShared.TransactionType.MessageBooking)
                    {
                        // Voucher and message bookings hide every panel this method controls and
                        // load no data.
                        pnlDepartureAirport.Visible = false;
                        lblAgent.Visible = false;
                        pnlAgent.Visible = false;
                        pnlExtra1.Visible = false;
                        pnlExtra2.Visible = false;
                        pnlExtra3.Visible = false;
                        pnlBookedBy.Visible = false;


                    }
                    else if (bookingType == AppShared.TransactionType.MyQuota)
                    {
                        // MyQuota hides every panel and loads nothing here.
                        pnlDepartureAirport.Visible = false;
                        lblAgent.Visible = false;
                        pnlAgent.Visible = false;
                        pnlExtra1.Visible = false;
                        pnlExtra2.Visible = false;
                        pnlExtra3.Visible = false;
                        pnlBookedBy.Visible = false;
                    }
                    else if (bookingType == AppShared.TransactionType.MyQuotaNormal)
                    {
                        // MyQuotaNormal shows only the booked-by panel and then loads agent quota
                        // data, either the other company's tables or this company's defaults.
                        pnlDepartureAirport.Visible = false;
                        lblAgent.Visible = false;
                        pnlAgent.Visible = false;
                        pnlExtra1.Visible = false;
                        pnlExtra2.Visible = false;
                        pnlExtra3.Visible = false;
                        pnlBookedBy.Visible = true;


                        if (Cls_ITSMaster.CM_CompanyID != Cls_ITSMaster.CM_CompanyID_BookedBY)
                        {
                            if (AppShared.Company_Id_Session == Cls_ITSMaster.CM_CompanyID
                                && myRightsType == UserRightsType.Superadmin)
                            {
                                // this flag for other copmany booking last screen
                                isLoadingOtherCompany = true;
                                DataTable dt_Other_Company = new DataTable();

                                // Binds the quota city copy first and the quota name copy second,
                                // and selects each stored ID once its members are set.
                                dt_Other_Company = Cls_ITSMaster.OtherComapany_tblAgentQuotaCity.Copy();
                                cmbAgentQuotaCity.DataSource = dt_Other_Company;
                                cmbAgentQuotaCity.ValueMember = tblAgentQuotaCity_Fld.CityID;
                                cmbAgentQuotaCity.DisplayMember = tblAgentQuotaCity_Fld.CityName;
                                cmbAgentQuotaCity.SelectedValue = Cls_ITSMaster.OtherCompany_AgentQuotaCityID;

                                dt_Other_Company = Cls_ITSMaster.OtherComapany_tblAgentQuota.Copy();
                                cmbAgentQuotaName.DataSource = dt_Other_Company;
                                cmbAgentQuotaName.ValueMember = tblAgentQuota_Fld.AgentQuotaID;
                                cmbAgentQuotaName.DisplayMember = tblAgentQuota_Fld.AgentQuotaName;
                                cmbAgentQuotaName.SelectedValue = Cls_ITSMaster.OtherCompany_AgentQuotaNameID;

                                isLoadingOtherCompany = false;
                                return;
                            }
                        }

                        // Cleared again on the path that continues, so the defaults below run with
                        // the flag false.
                        isLoadingOtherCompany = false;

                        // Uses the same city choice as the normal booking path, but sets it on the
                        // quota city combo and without the try block, so an exception here reaches
                        // the caller.
                        DataTable dt = Branch_dt.Copy();
                        if (dt.Rows.Count > 0)
                        { dt.DefaultView.RowFilter = tblBranch_Fld.CityID + "=" + AppShared.Branch_CityId; }
                        dt = dt.DefaultView.ToTable();
                        if (dt.Rows.Count > 0)
                        { cmbAgentQuotaCity.SelectedValue = AppShared.Branch_CityId; }
                        else if (Branch_dt.Rows.Count > 0)
                        { cmbAgentQuotaCity.SelectedValue = AppShared.ConvertToInt32(Branch_dt.Rows[0][tblBranch_Fld.CityID]); }




                        // The quota agent names are loaded for whichever city ended up selected.
                        // If none was chosen, the value passed is whatever ConvertToInt32 returns
                        // for the combo's current SelectedValue.
                        Get_AgentQuotaName(AppShared.ConvertToInt32(cmbAgentQuotaCity.SelectedValue));
                    }
                    else if (bookingType == AppShared.TransactionType.BookingOutForOtherComany || bookingType == AppShared.TransactionType.BookingNoneInOut)
                    {
                        // Booking-out and no in/out types hide every panel this method controls.
                        pnlDepartureAirport.Visible = false;
                        lblAgent.Visible = false;
                        pnlAgent.Visible = false;
                        pnlExtra1.Visible = false;
                        pnlExtra2.Visible = false;
                        pnlExtra3.Visible = false;
                        pnlBookedBy.Visible = false;
                    }
                    else if (bookingType == AppShared.TransactionType.BookingInForOtherComany)
                    {
                        // Booking-in shows only the booked-by panel and loads no data here.
                        pnlDepartureAirport.Visible = false;
                        lblAgent.Visible = false;
                        pnlAgent.Visible = false;
                        pnlExtra1.Visible = false;
                        pnlExtra2.Visible = false;
                        pnlExtra3.Visible = false;
                        pnlBookedBy.Visible = true;

                    }







                }
    }
}
