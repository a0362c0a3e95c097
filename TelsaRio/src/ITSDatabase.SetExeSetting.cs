/*
 * Copies an operator's configuration into process-wide static holders in one pass. A settings
 * table supplies most values by fixed row index and column name. The already-loaded ds_UserRights,
 * ds_Minutes4Route and dtVerson supply user rights, the company time format and version remarks.
 * Nothing is returned, so code that reads SyteVel, ITSCompanySetting, ITS_ServiceTax or the
 * AppShared groups must run after this call. Assignments happen in source order, so an exception
 * from a missing column or row leaves earlier holders updated and later ones unchanged; a closing
 * step turns a zero back-date or advance-date window into one day.
 */
using System;
using System.Data;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Copies one operator's settings from dt into the static setting holders (SyteVel,
        /// ITSCompanySetting, ITS_ServiceTax and AppShared's rights groups). Each value is read
        /// from a fixed row index and a named column, so any change to the query's row layout must
        /// be matched here. Some values also come from ds_UserRights, ds_Minutes4Route and
        /// dtVerson, which must already be loaded before this call.
        /// </summary>
        public static void SetExeSetting(DataTable dt)
        {
            // A null table skips the whole method, including the one-day defaults at the end, so
            // every holder keeps its earlier value.
            if (dt != null)
            {
                // A table with 599 rows or fewer skips every assignment below, but the date-window
                // defaults after this block still run.
                if (dt.Rows.Count > 599)
                {
                    // Every read below uses the DataRow string indexer, which throws
                    // ArgumentException when dt has no column of that name. Nothing is reset
                    // before reading, so a holder this path does not reach keeps its previous
                    // value. Each value sits in its own row, and the indexes are not consecutive,
                    // so each index must match the row where the query puts that column's value.
                    SyteVel.MinutesForRoute = AppShared.ConvertToInt32(dt.Rows[105]["M4R_WaitMinutes"]);
                    // A zero read here does not survive: the check after the block replaces it
                    // with 1, while a negative value passes through unchanged.
                    SyteVel.BackDateDayShow = AppShared.ConvertToInt32(dt.Rows[109]["BBDMD_Days"]);
                    // Same rule as BackDateDayShow: a zero becomes 1 after the block, and any
                    // other value is kept.
                    SyteVel.AdvancedDateDayShow = AppShared.ConvertToInt32(dt.Rows[113]["ADD_Days"]);
                    // This cell is converted to an integer first and only then to a boolean,
                    // unlike the neighbouring flags, which go straight to ConvertToBoolean.
                    SyteVel.ShowStopBookingRoute = AppShared.ConvertToBoolean(AppShared.ConvertToInt32(dt.Rows[117]["ES_ShowStopBookingRoute"]));
                    SyteVel.ShowRouteCode = AppShared.ConvertToBoolean(dt.Rows[121]["ES_ShowRouteCode"]);
                    SyteVel.ShowAgentCode = AppShared.ConvertToBoolean(dt.Rows[125]["ES_ShowAgentUserCode"]);
                    // Row 129 is followed by rows 131 and 133, two apart instead of four, so the
                    // spacing varies and an index cannot be inferred from its neighbours.
                    SyteVel.CompanySMSActive = AppShared.ConvertToBoolean(dt.Rows[129]["CM_ISSMSActive"]);
                    SyteVel.AllowChartSMS = AppShared.ConvertToBoolean(dt.Rows[131]["CS_AllowChartSMS"]);
                    SyteVel.HasPhoneAutoCancel = AppShared.ConvertToBoolean(dt.Rows[133]["CM_IsPhoneAutoCancel"]);
                    // Hour and minute arrive here as two separate columns; the
                    // OS_PhoneCancelMinutes value below arrives as one total and is split in code
                    // instead.
                    SyteVel.CM_AutoDeletePHHour = AppShared.ConvertToInt32(dt.Rows[137]["CM_PhoneCancelHour"]);
                    SyteVel.CM_AutoDeletePHMins = AppShared.ConvertToInt32(dt.Rows[141]["CM_PhoneCancelMinutes"]);
                    // A single cell holds the total in minutes; the next two statements divide it
                    // into whole hours and leftover minutes.
                    int PhoneCancelMinute = AppShared.ConvertToInt32(dt.Rows[143]["OS_PhoneCancelMinutes"]);
                    // Integer division truncates toward zero: 150 gives 2, 59 gives 0, and -90
                    // gives -1.
                    SyteVel.CM_AutoDeletePhoneBookHour = PhoneCancelMinute / 60;
                    // With a positive hour part, the minutes are the total less the whole hours:
                    // 150 - 2*60 = 30, so 150 is stored as 2 h 30 min. With zero or a negative
                    // hour part, the full total stays in minutes: 45 becomes 0 h 45 min, and -90
                    // becomes -1 h with -90 min, because the subtraction branch is not taken.
                    SyteVel.CM_AutoDeletePhoneBookMinutes = SyteVel.CM_AutoDeletePhoneBookHour > 0
                        ? PhoneCancelMinute - (SyteVel.CM_AutoDeletePhoneBookHour * 60)
                        : PhoneCancelMinute;
                    SyteVel.NetRateVisible = AppShared.ConvertToBoolean(dt.Rows[147]["CM_NetRateVisible"]);
                    SyteVel.CheckForLadiesRestriction = AppShared.ConvertToBoolean(dt.Rows[151]["ES_CheckForLadiesRestriction"]);
                    SyteVel.IsMaleBesideFemale = AppShared.ConvertToBoolean(dt.Rows[155]["ES_IsMalesBesideFemales"]);
                    SyteVel.ShowAvailability = AppShared.ConvertToBoolean(dt.Rows[159]["CM_ShowAvailability"]);
                    SyteVel.SetFocusOnFare = AppShared.ConvertToBoolean(dt.Rows[163]["CM_FocusOnFare"]);
                    SyteVel.FemaleSeatInBerth = AppShared.ConvertToBoolean(dt.Rows[167]["CM_FemaleInBerth"]);
                    SyteVel.RightsForSetPendingAmount = AppShared.ConvertToBoolean(dt.Rows[171]["CM_CanSetPendingAmount"]);

                    // From here the AppShared rights groups are filled. Flags for confirm, phone,
                    // branch, agent, guest, bank-card and company-card bookings are spread across
                    // EmailRights, SMSRights, PDFRights and HoldRights, and not every group gets a
                    // flag for every kind.
                    AppShared.EmailRights.AllowConfirmEmail = AppShared.ConvertToBoolean(dt.Rows[175]["setting_ConfirmAllowEmail"]);
                    AppShared.SMSRights.AllowConfirmSMS = AppShared.ConvertToBoolean(dt.Rows[179]["setting_ConfirmAllowSMS"]);
                    AppShared.PDFRights.AllowConfirmPDF = AppShared.ConvertToBoolean(dt.Rows[183]["setting_ConfirmAllowPDF"]);
                    AppShared.EmailRights.AllowPhoneEmail = AppShared.ConvertToBoolean(dt.Rows[187]["setting_PhoneAllowEmail"]);
                    AppShared.SMSRights.AllowPhoneSMS = AppShared.ConvertToBoolean(dt.Rows[191]["setting_PhoneAllowSMS"]);
                    AppShared.PDFRights.AllowPhonePDF = AppShared.ConvertToBoolean(dt.Rows[195]["setting_PhoneAllowPDF"]);
                    AppShared.EmailRights.AllowBranchEmail = AppShared.ConvertToBoolean(dt.Rows[199]["setting_BranchAllowEmail"]);
                    AppShared.SMSRights.AllowBranchSMS = AppShared.ConvertToBoolean(dt.Rows[203]["setting_BranchAllowSMS"]);
                    AppShared.PDFRights.AllowBranchPDF = AppShared.ConvertToBoolean(dt.Rows[207]["setting_BranchAllowPDF"]);
                    AppShared.HoldRights.AllowBranchHold = AppShared.ConvertToBoolean(dt.Rows[211]["setting_BranchAllowHold"]);
                    AppShared.EmailRights.AllowGENERALAgentEmail = AppShared.ConvertToBoolean(dt.Rows[215]["setting_GenAgentAllowEmail"]);
                    AppShared.EmailRights.AllowONLINEAgentEmail = AppShared.ConvertToBoolean(dt.Rows[219]["setting_OnlineAgentAllowEmail"]);
                    AppShared.EmailRights.AllowAPIAgentEmail = AppShared.ConvertToBoolean(dt.Rows[223]["setting_APIAgentAllowEmail"]);
                    // Row 225 is two past the previous index, not four, which is another place
                    // where the spacing breaks pattern.
                    AppShared.EmailRights.AllowB2CAgentEmail = AppShared.ConvertToBoolean(dt.Rows[225]["setting_B2CAgentAllowEmail"]);

                    // ReprintRights gets a single flag here, the general-agent reprint permission,
                    // read from a CM_ column among the setting_ columns.
                    AppShared.ReprintRights.AllowReprintGeneralAgent = AppShared.ConvertToBoolean(dt.Rows[229]["CM_AllowReprintGenAgent"]);
                    AppShared.HoldRights.AllowGENERALAgentHold = AppShared.ConvertToBoolean(dt.Rows[233]["setting_GenAgentAllowHold"]);
                    AppShared.SMSRights.AllowGENERALAgentSMS = AppShared.ConvertToBoolean(dt.Rows[237]["setting_GenAgentAllowSMS"]);
                    AppShared.SMSRights.AllowONLINEAgentSMS = AppShared.ConvertToBoolean(dt.Rows[241]["setting_OnlineAgentAllowSMS"]);
                    AppShared.SMSRights.AllowAPIAgentSMS = AppShared.ConvertToBoolean(dt.Rows[243]["setting_APIAgentAllowSMS"]);
                    AppShared.SMSRights.AllowB2CAgentSMS = AppShared.ConvertToBoolean(dt.Rows[247]["setting_B2CAgentAllowSMS"]);
                    AppShared.PDFRights.AllowGENERALAgentPDF = AppShared.ConvertToBoolean(dt.Rows[249]["setting_GenAgentAllowPDF"]);
                    AppShared.PDFRights.AllowONLINEAgentPDF = AppShared.ConvertToBoolean(dt.Rows[253]["setting_OnlineAgentAllowPDF"]);
                    AppShared.PDFRights.AllowAPIAgentPDF = AppShared.ConvertToBoolean(dt.Rows[257]["setting_APIAgentAllowPDF"]);
                    AppShared.PDFRights.AllowB2CAgentPDF = AppShared.ConvertToBoolean(dt.Rows[261]["setting_B2CAgentAllowPDF"]);

                    AppShared.EmailRights.AllowGuestEmail = AppShared.ConvertToBoolean(dt.Rows[265]["setting_GuestAllowEmail"]);
                    AppShared.SMSRights.AllowGuestSMS = AppShared.ConvertToBoolean(dt.Rows[269]["setting_GuestAllowSMS"]);
                    AppShared.PDFRights.AllowGuestPDF = AppShared.ConvertToBoolean(dt.Rows[273]["setting_GuestAllowPDF"]);
                    AppShared.HoldRights.AllowGuestHold = AppShared.ConvertToBoolean(dt.Rows[277]["setting_GuestAllowHold"]);
                    AppShared.EmailRights.AllowBankCardEmail = AppShared.ConvertToBoolean(dt.Rows[281]["setting_BankCardAllowEmail"]);
                    AppShared.SMSRights.AllowBankCardSMS = AppShared.ConvertToBoolean(dt.Rows[285]["setting_BankCardAllowSMS"]);
                    AppShared.PDFRights.AllowBankCardPDF = AppShared.ConvertToBoolean(dt.Rows[289]["setting_BankCardAllowPDF"]);
                    AppShared.HoldRights.AllowBankCardHold = AppShared.ConvertToBoolean(dt.Rows[293]["setting_BankCardAllowHold"]);
                    AppShared.EmailRights.AllowCompanyCardEmail = AppShared.ConvertToBoolean(dt.Rows[297]["setting_CompanyCardAllowEmail"]);
                    AppShared.SMSRights.AllowCompanyCardSMS = AppShared.ConvertToBoolean(dt.Rows[301]["setting_CompanyCardAllowSMS"]);
                    AppShared.PDFRights.AllowCompanyCardPDF = AppShared.ConvertToBoolean(dt.Rows[305]["setting_CompanyCardAllowPDF"]);
                    AppShared.HoldRights.AllowCompanyCardHold = AppShared.ConvertToBoolean(dt.Rows[309]["setting_CompanyCardAllowHold"]);
                    //-----------Resevred
                    AppShared.EmailRights.AllowWaitingEmail = AppShared.ConvertToBoolean(dt.Rows[313]["CM_EmailWaitingByBranch"]);
                    // Agent-quota permissions come from CM_ columns ending in ByBranch and feed
                    // the same four rights groups as the setting_ columns above.
                    AppShared.EmailRights.AllowAgentQuotaEmail = AppShared.ConvertToBoolean(dt.Rows[317]["CM_EmailAgentQuotaByBranch"]);
                    AppShared.SMSRights.AllowAgentQuotaSMS = AppShared.ConvertToBoolean(dt.Rows[321]["CM_SMSAgentQuotaByBranch"]);
                    AppShared.PDFRights.AllowAgentQuotaPDF = AppShared.ConvertToBoolean(dt.Rows[325]["CM_PDFAgentQuotaByBranch"]);
                    AppShared.HoldRights.AllowAgentQuotaHold = AppShared.ConvertToBoolean(dt.Rows[329]["CM_HoldAgentQuotaByBranch"]);
                    //-----------
                    AppShared.EmailRights.AllowOpenEmail = AppShared.ConvertToBoolean(dt.Rows[333]["CM_AllowOpenByBranch"]);

                    //--------Importand Flag for User Need Static Data Load
                    AppShared.UserRightsGA.NeedStaticData = AppShared.ConvertToBoolean(dt.Rows[337]["CM_IsRefersh"]);
                    // UserRightsGA receives values from dt here, but most of its other values
                    // below come from ds_UserRights.
                    AppShared.UserRightsGA.AllowBSPrintButton = AppShared.ConvertToBoolean(dt.Rows[341]["CM_AllowBSPrint"]);
                    //--------------
                    AppShared.EmailRights.AllowOnlineWalletEmail = AppShared.ConvertToBoolean(dt.Rows[345]["CM_AllowOnlineWalletEmailByBranch"]);
                    AppShared.PDFRights.AllowOnlineWalletPDF = AppShared.ConvertToBoolean(dt.Rows[349]["CM_AllowOnlineWalletPDFByBranch"]);

                    //-------prepaid
                    AppShared.UserRightsGA.ShowPrepaidBranchBalance = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_ShowPrepaidBranchBalance"]);
                    // The booking link is kept as text through SafeString. Row 351 is two after
                    // row 349, and that two-row spacing holds for most of the reads that follow.
                    AppShared.lnkMyBooking = AppShared.SafeString(dt.Rows[351]["CM_MyBookingLink"]);
                    //-------Chat Calculation
                    SyteVel.RefreshChartMin = AppShared.ConvertToInt32(dt.Rows[353]["CM_AutoRefreshChart"]);
                    // The chart refresh pairs an integer interval read just above with this on/off
                    // flag; RefreshDataMins follows the same pattern with IsRefreshDataActive.
                    SyteVel.AllowAutoChartRefresh = AppShared.ConvertToBoolean(dt.Rows[355]["CM_AutoRefreshChartInBranch"]);
                    SyteVel.IsRefreshDataActive = AppShared.ConvertToBoolean(dt.Rows[357]["CM_IsRefreshDataActive"]);
                    SyteVel.RefreshDataMins = AppShared.ConvertToInt32(dt.Rows[359]["CM_RefreshDataMins"]);

                    SyteVel.CanPrintCancelTicket = AppShared.ConvertToBoolean(dt.Rows[361]["CM_CanPrintCancelByBranch"]);
                    // IsBlinkMF, OS_IsSeatWiseFare and OS_IsChangePassword are kept as integers
                    // through ConvertToInt32, so consumers compare numbers rather than test a
                    // bool.
                    SyteVel.IsBlinkMF = AppShared.ConvertToInt32(dt.Rows[363]["CM_IsBlinkMF"]);
                    SyteVel.OS_IsSeatWiseFare = AppShared.ConvertToInt32(dt.Rows[365]["OS_IsSeatWiseFare"]);
                    SyteVel.OS_IsChangePassword = AppShared.ConvertToInt32(dt.Rows[367]["OS_IsChangePassWordRequired"]);
                    // These three reads pass the cell's string form. For a DBNull cell, ToString
                    // yields an empty string, so the converter receives "" rather than DBNull.
                    SyteVel.OS_AllowToAskBusSchedule = AppShared.ConvertToBoolean(dt.Rows[369]["CM_AllowToAskBusSchedule"].ToString());
                    SyteVel.OS_AllowToShowScreenSaver = AppShared.ConvertToBoolean(dt.Rows[371]["CM_AllowToShowScreenSaver"].ToString());
                    SyteVel.OS_ScreenSaverMinute = AppShared.ConvertToInt32(dt.Rows[373]["OS_ScreenSaverMinute"].ToString());

                    // ds_UserRights must hold a table named User_Rights with at least one row.
                    // DataTableCollection's name indexer returns null for an unknown name, so a
                    // missing table ends in NullReferenceException, and an empty table throws
                    // IndexOutOfRangeException at Rows[0]. Only that first row is ever read.
                    SyteVel.ADLABSURL = AppShared.SafeString(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_ADLABS_URL"]);
                    SyteVel.ADLABSLINKNAME = AppShared.SafeString(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_ADLABS_LinkName"]);
                    SyteVel.ADLABSVISIBLE = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_ADLABS_Visible"]);

                    // The tax configuration goes to ITS_ServiceTax as three kinds of value:
                    // booleans, doubles for the Per and ServiceTax amounts, and one integer,
                    // CM_ServiceTaxRoundUp.
                    ITS_ServiceTax.IS_ACBusServiceTax = AppShared.ConvertToBoolean(dt.Rows[375]["IS_ACBusServiceTax"]);
                    ITS_ServiceTax.IS_ACBusServiceTaxIncluded = AppShared.ConvertToBoolean(dt.Rows[377]["IS_ACBusServiceTaxIncluded"]);
                    ITS_ServiceTax.IS_ACBusServiceTaxPer = AppShared.ConvertToDouble(dt.Rows[379]["IS_ACBusServiceTaxPer"]);
                    ITS_ServiceTax.IS_NonACBusServiceTax = AppShared.ConvertToBoolean(dt.Rows[381]["IS_NonACBusServiceTax"]);
                    ITS_ServiceTax.IS_NonACBusServiceTaxIncluded = AppShared.ConvertToBoolean(dt.Rows[383]["IS_NonACBusServiceTaxIncluded"]);
                    ITS_ServiceTax.IS_NonACBusServiceTaxPer = AppShared.ConvertToDouble(dt.Rows[385]["IS_NonACBusServiceTaxPer"]);
                    ITS_ServiceTax.CM_ServiceTaxRoundUp = AppShared.ConvertToInt32(dt.Rows[387]["CM_ServiceTaxRoundUp"]);
                    ITS_ServiceTax.CM_ACPackageServiceTax = AppShared.ConvertToDouble(dt.Rows[389]["CM_ACPackageServiceTax"]);
                    ITS_ServiceTax.CM_NonACPackageServiceTax = AppShared.ConvertToDouble(dt.Rows[391]["CM_NonACPackageServiceTax"]);
                    ITS_ServiceTax.CM_ACOwnScheduleServiceTax = AppShared.ConvertToDouble(dt.Rows[393]["CM_ACOwnScheduleServiceTax"]);
                    ITS_ServiceTax.CM_NonACOwnScheduleServiceTax = AppShared.ConvertToDouble(dt.Rows[395]["CM_NonACOwnScheduleServiceTax"]);
                    ITS_ServiceTax.CM_ACOtherOwnScheduleServiceTax = AppShared.ConvertToDouble(dt.Rows[397]["CM_ACOtherOwnScheduleServiceTax"]);
                    ITS_ServiceTax.CM_NonACOtherOwnScheduleServiceTax = AppShared.ConvertToDouble(dt.Rows[399]["CM_NonACOtherOwnScheduleServiceTax"]);
                    // The CM_IsST flags that follow are per-channel booleans; a separate set of
                    // non-AC channel flags is read much further down.
                    ITS_ServiceTax.CM_ISSTOffline = AppShared.ConvertToBoolean(dt.Rows[401]["CM_ISSTOffline"]);
                    ITS_ServiceTax.CM_IsSTLogin = AppShared.ConvertToBoolean(dt.Rows[403]["CM_IsSTLogin"]);
                    ITS_ServiceTax.CM_IsSTAPI = AppShared.ConvertToBoolean(dt.Rows[405]["CM_IsSTAPI"]);
                    ITS_ServiceTax.CM_IsSTB2C = AppShared.ConvertToBoolean(dt.Rows[407]["CM_IsSTB2C"]);
                    ITS_ServiceTax.CM_IsSTBranch = AppShared.ConvertToBoolean(dt.Rows[409]["CM_IsSTBranch"]);
                    ITS_ServiceTax.CM_IsSTBankCard = AppShared.ConvertToBoolean(dt.Rows[411]["CM_IsSTBankCard"]);
                    ITS_ServiceTax.CM_IsSTITSPLWallet = AppShared.ConvertToBoolean(dt.Rows[413]["CM_IsSTITSPLWallet"]);
                    ITS_ServiceTax.CM_IsSTRemotePayment = AppShared.ConvertToBoolean(dt.Rows[415]["CM_IsSTRemotePayment"]);
                    SyteVel.OS_IsFocusOnPickup = AppShared.ConvertToBoolean(dt.Rows[417]["OS_IsFocusOnPickup"]);
                    SyteVel.OS_AllowToAskAgentRefund = AppShared.ConvertToBoolean(dt.Rows[419]["OS_AllowToAskAgentRefund"]);
                    SyteVel.OS_AllowCouponCode = AppShared.ConvertToBoolean(dt.Rows[421]["OS_AllowCouponCode"]);
                    SyteVel.OS_AllowToShowPastBooking = AppShared.ConvertToBoolean(dt.Rows[423]["OS_AllowToShowPastBooking"]);
                    SyteVel.OS_IsBranchBookingAsConfirm = AppShared.ConvertToBoolean(dt.Rows[425]["OS_IsBranchBookingAsConfirm"]);
                    SyteVel.OS_IsReturnPhoneBookBranchCityOnly = AppShared.ConvertToBoolean(dt.Rows[427]["OS_IsReturnPhoneBookBranchCityOnly"]);
                    // OS_MaxCompanyCardBooking, and OS_MaxCouponCodeBooking below, are integer
                    // values read with ConvertToInt32.
                    SyteVel.OS_MaxCompanyCardBooking = AppShared.ConvertToInt32(dt.Rows[429]["OS_MaxCompanyCardBooking"]);
                    SyteVel.OS_DisplayAllFareBox = AppShared.ConvertToBoolean(dt.Rows[431]["OS_DisplayAllFareBox"]);
                    SyteVel.OS_AllowToSetAmenities = AppShared.ConvertToBoolean(dt.Rows[433]["OS_AllowToSetAmenities"]);
                    SyteVel.OS_LastLocationByBusNo = AppShared.ConvertToBoolean(dt.Rows[435]["OS_LastLocationByBusNo"]);
                    SyteVel.OS_IsShowAgentPendingAmount = AppShared.ConvertToBoolean(dt.Rows[437]["OS_IsShowAgentPendingAmount"]);
                    SyteVel.ISCountTableInBooked = AppShared.ConvertToBoolean(dt.Rows[439]["OS_ISCountTableInBooked"]);
                    // From here on, the receiving holder does not follow the column prefix. CS_
                    // columns land in ITSCompanySetting properties named OS_, while several OS_
                    // columns go to SyteVel.
                    ITSCompanySetting.OS_IsRemotePaymentTDR = AppShared.ConvertToBoolean(dt.Rows[441]["CS_RemotePaymentTDR"]);
                    SyteVel.OS_IsFirstYesAndPrint = AppShared.ConvertToBoolean(dt.Rows[443]["OS_IsFirstYesAndPrint"]);
                    SyteVel.OS_IsHideYesAndPrint = AppShared.ConvertToBoolean(dt.Rows[445]["OS_IsHideYesAndPrint"]);
                    SyteVel.OS_PhoneBookingToRemotePayment = AppShared.ConvertToBoolean(dt.Rows[447]["OS_PhoneBookingToRemotePayment"]);
                    SyteVel.OS_MaxCouponCodeBooking = AppShared.ConvertToInt32(dt.Rows[449]["OS_MaxCouponCodeBooking"]);
                    SyteVel.OS_AllowToFetchAllPaxDetail = AppShared.ConvertToBoolean(dt.Rows[451]["OS_AllowToFetchAllPaxDetail"]);
                    SyteVel.OS_AgeRequired = AppShared.ConvertToBoolean(dt.Rows[453]["OS_AgeRequired"]);
                    ITSCompanySetting.OS_IsApplyGST = AppShared.ConvertToBoolean(dt.Rows[455]["CS_IsApplyGST"]);
                    ITSCompanySetting.OS_ShowRateOnSeat = AppShared.ConvertToBoolean(dt.Rows[457]["CS_ShowRateOnSeat"]);
                    ITSCompanySetting.OS_DisplayTotalFareOnChart = AppShared.ConvertToBoolean(dt.Rows[459]["CS_DisplayTotalFareOnChart"]);
                    ITSCompanySetting.OS_IsAskIDProof = AppShared.ConvertToBoolean(dt.Rows[461]["CS_IsAskIDProof"]);
                    ITSCompanySetting.OS_IsIDProofMandatory = AppShared.ConvertToBoolean(dt.Rows[463]["CS_IsIDProofMandatory"]);
                    ITSCompanySetting.OS_IsCrossStateIDProofMandatory = AppShared.ConvertToBoolean(dt.Rows[465]["CS_IsCrossStateIDProofMandatory"]);
                    ITSCompanySetting.OS_AskOTPOnPhoneBooking = AppShared.ConvertToBoolean(dt.Rows[467]["CS_AskOTPOnPhoneBooking"]);
                    ITSCompanySetting.OS_AllowModifyCharge = AppShared.ConvertToBoolean(dt.Rows[469]["CS_AllowModifyCharge"]);
                    ITSCompanySetting.OS_ISAskBirthDate = AppShared.ConvertToBoolean(dt.Rows[471]["CS_ISAskBirthDate"]);
                    ITSCompanySetting.OS_StartYear = AppShared.ConvertToInt32(dt.Rows[473]["CS_StartYear"]);
                    ITSCompanySetting.OS_EndYear = AppShared.ConvertToInt32(dt.Rows[475]["CS_EndYear"]);
                    ITSCompanySetting.OS_AllowModifyCharge = AppShared.ConvertToBoolean(dt.Rows[477]["CS_AllowModifyCharge"]);
                    ITSCompanySetting.OS_AllowFillAgentDetail = AppShared.ConvertToBoolean(dt.Rows[479]["CS_AllowFillAgentDetail"]) ? 1 == 1 : 0 == 1;
                    // This pair is the only one guarded by a column check, so dt may lack
                    // CS_RazorPayTDR; when it is absent, both TDR values keep what they held
                    // before. The check tests CS_RazorPayTDR alone, so CS_IncludeRazorPayTDR must
                    // exist whenever CS_RazorPayTDR does, or the second read throws.
                    if (dt.Columns.Contains("CS_RazorPayTDR"))
                    {
                        ITSCompanySetting.OS_RemotePaymentTDRCharge = AppShared.ConvertToDouble(dt.Rows[481]["CS_RazorPayTDR"]);
                        ITSCompanySetting.OS_IsIncludeRemotePaymentTDR = AppShared.ConvertToBoolean(dt.Rows[483]["CS_IncludeRazorPayTDR"]);
                    }
                    // A user-rights read placed between dt reads, with the same User_Rights
                    // requirement as the ADLABS reads.
                    AppShared.UserRightsGA.GA_AllowToPrintCollectionReport = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_AllowToPrintCollectionReport"]);

                    // Most CS_ flags from here to row 511 go to ITSCompanySetting; the two GST
                    // invoice flags go to SyteVel.
                    ITSCompanySetting.OS_AskOTPOnModifyBooking = AppShared.ConvertToBoolean(dt.Rows[485]["CS_AskOTPOnModifyBooking"]);
                    ITSCompanySetting.OS_ApplyEnRouteQuota = AppShared.ConvertToBoolean(dt.Rows[487]["CS_ApplyEnRouteQuota"]);
                    ITSCompanySetting.OS_IsBranchPNRModifyCharges = AppShared.ConvertToBoolean(dt.Rows[489]["CS_IsBranchPNRModifyCharges"]);
                    ITSCompanySetting.OS_PRINTQRCodeInTicket = AppShared.ConvertToBoolean(dt.Rows[491]["CS_PRINTQRCodeInTicket"]);
                    SyteVel.OS_PrintGSTInvoice = AppShared.ConvertToBoolean(dt.Rows[493]["OS_PrintGSTInvoice"]);
                    SyteVel.OS_ESendGSTInvoice = AppShared.ConvertToBoolean(dt.Rows[495]["OS_ESendGSTInvoice"]);
                    ITSCompanySetting.OS_IsCheckDiscount = AppShared.ConvertToBoolean(dt.Rows[497]["CS_IsCheckDiscount"]);
                    ITSCompanySetting.OS_IsMultiViewColorSet = AppShared.ConvertToBoolean(dt.Rows[499]["CS_IsMultiViewColorSet"]);
                    // The colour code and the default-browser value are kept as raw text through
                    // SafeString, with no conversion.
                    ITSCompanySetting.OS_MultiViewColorCode = AppShared.SafeString(dt.Rows[501]["CS_MultiViewColorCode"]);
                    ITSCompanySetting.OS_SetDefaultBrowser = AppShared.SafeString(dt.Rows[503]["CS_SetDefaultBrowser"]);
                    ITSCompanySetting.OS_NotDisplayUBLBOnChart = AppShared.ConvertToBoolean(dt.Rows[505]["CS_NotDisplayUBLBOnChart"]);
                    ITSCompanySetting.OS_AskOTPOnBankCardBooking = AppShared.ConvertToBoolean(dt.Rows[507]["CS_AskOTPOnBankCardBooking"]);
                    ITSCompanySetting.OS_GetExtraValueOnFare = AppShared.ConvertToBoolean(dt.Rows[509]["CS_GetExtraValueOnFare"]);
                    ITSCompanySetting.AllowToRechargeFromPayTM = AppShared.ConvertToBoolean(dt.Rows[511]["CS_AllowToRechargeFromPayTM"]);
                    ITSCompanySetting.OS_InsuranceBranch = AppShared.ConvertToBoolean(dt.Rows[513]["CS_InsuranceBranch"]);
                    ITSCompanySetting.OS_InsuranceLogin = AppShared.ConvertToBoolean(dt.Rows[515]["CS_InsuranceLogin"]);
                    ITSCompanySetting.OS_InsuranceOffline = AppShared.ConvertToBoolean(dt.Rows[517]["CS_InsuranceOffline"]);
                    // A double follows the three boolean insurance flags read just above.
                    ITSCompanySetting.OS_InsuranceAmount = AppShared.ConvertToDouble(dt.Rows[519]["CS_InsuranceAmount"]);
                    ITSCompanySetting.OS_DisplayBookSeatFareOnChart = AppShared.ConvertToBoolean(dt.Rows[521]["CS_DisplayBookSeatFareOnChart"]);
                    ITSCompanySetting.FemaleSeatHalfColor = AppShared.SafeString(dt.Rows[523]["CS_FemaleSeatHalfColor"]);
                    // CallCenterAPI is a separate AppShared group, and this is its only assignment
                    // in the method.
                    AppShared.CallCenterAPI.CDH_IsCallCenterAPI = AppShared.ConvertToBoolean(dt.Rows[525]["CDH_IsCallCenterAPI"]);
                    SyteVel.OS_AskBranchUserForPhoneBooking = AppShared.ConvertToBoolean(dt.Rows[527]["ES_AskBranchUserForPhoneBooking"]);
                    //----------PROCESSING ON DATABASE VALUE
                    AppShared.HoldSeatColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode(AppShared.SafeString(dt.Rows[529]["CS_HoldSeatColor"]));

                    // This value comes from the first row of the first table in ds_Minutes4Route,
                    // not from dt. That dataset must be loaded and non-empty, or Rows[0] throws.
                    AppShared.CompanyTimeFormat = AppShared.SafeString(ds_Minutes4Route.Tables[0].Rows[0]["CM_TimeFormat"]);

                    ITSCompanySetting.OS_IsAgentTicketsMandatory = AppShared.ConvertToBoolean(dt.Rows[531]["CS_IsAgentTicketsMandatory"]);

                    ITSCompanySetting.CDH_IsAddAgentFromBookingPage = AppShared.ConvertToBoolean(dt.Rows[533]["CDH_IsAddAgentFromBookingPage"]);

                    // Three more UserRightsGA values come from the same first User_Rights row.
                    AppShared.UserRightsGA.GA_AllowAddAgent = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_AllowAddAgent"]);
                    AppShared.UserRightsGA.GA_ConfirmToBankCard = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_ConfirmToBankCard"]);
                    AppShared.UserRightsGA.GA_BankCardToConfirm = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_BankCardToConfirm"]);

                    // Calling ToString here again hands an empty string to the converter when a
                    // cell is DBNull.
                    SyteVel.OS_IdleAllowToExit = AppShared.ConvertToInt32(dt.Rows[535]["CM_IdleAllowToExit"].ToString());
                    SyteVel.OS_ModifyTicketFareChangeAlert = AppShared.ConvertToBoolean(dt.Rows[535]["CM_ModifyTicketFareChangeAlert"].ToString());
                    ITSCompanySetting.OS_IsShowDepositBranch = AppShared.ConvertToBoolean(dt.Rows[537]["CS_IsShowDepositBranch"]);

                    // Non-AC tax switches for branch, offline agent, login agent and bank card sit
                    // alongside the CM_IsST flags set earlier.
                    ITS_ServiceTax.CM_IsSTNonAcBranch = AppShared.ConvertToBoolean(dt.Rows[539]["CM_IsSTNonAcBranch"]);
                    ITS_ServiceTax.CM_IsSTNonAcOfflineAgent = AppShared.ConvertToBoolean(dt.Rows[541]["CM_IsSTNonAcOfflineAgent"]);
                    ITS_ServiceTax.CM_IsSTNonAcLoginAgent = AppShared.ConvertToBoolean(dt.Rows[543]["CM_IsSTNonAcLoginAgent"]);
                    ITS_ServiceTax.CM_IsSTNonAcBankCard = AppShared.ConvertToBoolean(dt.Rows[545]["CM_IsSTNonAcBankCard"]);
                    AppShared.UserRightsGA.GA_AllowSpecialRemarks = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_AllowSpecialRemarks"]);
                    ITSCompanySetting.OS_IsAllowModifySeatFare = AppShared.ConvertToBoolean(dt.Rows[547]["CS_IsAllowModifySeatFare"]);
                    AppShared.UserRightsGA.GA_ShowRemarksInExe = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_ShowRemarksInExe"]);
                    AppShared.UserRightsGA.GA_AllowFareChangeInConfirmModify = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_AllowFareChangeInConfirmModify"]);
                    AppShared.UserRightsGA.GA_AutoBusSchedule = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_AutoBusSchedule"]);

                    // The QR-code TDR charge and the fare bounds are stored as doubles through
                    // ConvertToDouble.
                    ITSCompanySetting.OS_QRCodePaymentTDRCharge = AppShared.ConvertToDouble(dt.Rows[549]["CS_QRCodePaymentTDR"]);
                    ITSCompanySetting.OS_IsAllowQRCodeBooking = AppShared.ConvertToBoolean(dt.Rows[551]["CS_IsAllowQRCodeBooking"]);
                    ITSCompanySetting.OS_MinFare = AppShared.ConvertToDouble(dt.Rows[553]["CS_MinFare"]);
                    ITSCompanySetting.OS_MaxFare = AppShared.ConvertToDouble(dt.Rows[555]["CS_MaxFare"]);
                    ITSCompanySetting.OS_IsDisplayPlusSign = AppShared.ConvertToBoolean(dt.Rows[557]["CS_IsDisplayPlusSign"]);
                    // The visibility flag comes from dt, but the remark text itself comes from
                    // dtVerson below.
                    SyteVel.IsShowVersonRemarks = AppShared.ConvertToBoolean(dt.Rows[559]["CS_IsShowVersonRemarks"]);
                    // dtVerson must not be null. An empty table stores an empty string, which also
                    // clears any remark left over from an earlier call.
                    if (dtVerson.Rows.Count > 0)
                    {
                        SyteVel.VR_VersonRemarks = AppShared.SafeString(dtVerson.Rows[0]["VR_VersonRemarks"]);
                    }
                    else
                    {
                        SyteVel.VR_VersonRemarks = "";
                    }
                    // This user-rights column has no GA_ prefix but is read from the same first
                    // User_Rights row.
                    AppShared.UserRightsGA.Bus_Schedule = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["Bus_Schedule"]);

                    // The property name differs from its column, CS_IsAskOTPOnManageReport, so
                    // trace this value by the column name when following it back to the query.
                    ITSCompanySetting.OS_AskOTPOnReporting = AppShared.ConvertToBoolean(dt.Rows[561]["CS_IsAskOTPOnManageReport"]);
                    ITSCompanySetting.OS_IsCheckFareAsBusSeatType = AppShared.ConvertToBoolean(dt.Rows[563]["CS_IsCheckFareAsBusSeatType"]);
                    ITSCompanySetting.OS_DisableDoNotAllowFareChangeHours = AppShared.ConvertToInt32(dt.Rows[565]["CS_DisableDoNotAllowFareChangeHours"]);
                    SyteVel.CDH_AskGuestTypeID = AppShared.ConvertToBoolean(dt.Rows[567]["CDH_AskGuestTypeID"]);
                    ITSCompanySetting.OS_IsPhoneTicketPrint = AppShared.ConvertToBoolean(dt.Rows[569]["CS_IsPhoneTicketPrint"]);
                    ITSCompanySetting.OS_IsNewDiscountScheme = AppShared.ConvertToBoolean(dt.Rows[571]["CS_IsNewDiscountScheme"]);
                    ITSCompanySetting.OS_ModifySeatFareBasedOnFareChange = AppShared.ConvertToBoolean(dt.Rows[573]["CS_ModifySeatFareBasedOnFareChange"]);
                    AppShared.UserRightsGA.GA_ShowOtherBranchPhoneBookingDetails = AppShared.ConvertToBoolean(ds_UserRights.Tables["User_Rights"].Rows[0]["GA_ShowOtherBranchPhoneBookingDetails"]);
                    ITSCompanySetting.OS_IsCompanyPNRNO = AppShared.ConvertToBoolean(dt.Rows[575]["CS_IsCompanyPNRNO"]);
                    ITSCompanySetting.OS_IsShow_SeatAvailability_WithBusNo = AppShared.ConvertToBoolean(dt.Rows[577]["CS_IsShow_SeatAvailability_WithBusNo"]);
                    ITSCompanySetting.OS_IsShowSubRoueStopBooking = AppShared.ConvertToBoolean(dt.Rows[579]["CS_IsShowSubRoueStopBooking"]);
                    ITSCompanySetting.OS_IsDisplayRightSign = AppShared.ConvertToBoolean(dt.Rows[581]["CS_IsDisplayRightSign"]);
                    SyteVel.OS_AllowToShowPastPhoneBooking = AppShared.ConvertToBoolean(dt.Rows[583]["OS_AllowToShowPastPhoneBooking"]);
                    // CDH_CancelByOptionSetDefault, and CDH_AllowTotalFareChange below, are stored
                    // as integers, not booleans.
                    SyteVel.CDH_CancelByOptionSetDefault = AppShared.ConvertToInt32(dt.Rows[585]["CDH_CancelByOptionSetDefault"]);
                    ITSCompanySetting.OS_HideFareBoxBasedOnSeatFare = AppShared.ConvertToBoolean(dt.Rows[587]["CS_HideFareBoxBasedOnSeatFare"]);
                    SyteVel.CDH_AllowTotalFareChange = AppShared.ConvertToInt32(dt.Rows[589]["CDH_AllowTotalFareChange"]);
                    ITSCompanySetting.OS_NewTicketFormat = AppShared.ConvertToBoolean(dt.Rows[591]["CS_NewTicketFormat"]);
                    ITSCompanySetting.OS_AllowMultiplePickup = AppShared.ConvertToBoolean(dt.Rows[593]["CS_AllowMultiplePickup"]);
                    ITSCompanySetting.OS_IsAllowAgentQRCodeBooking = AppShared.ConvertToBoolean(dt.Rows[595]["CS_IsAllowAgentQRCodeBooking"]);
                    ITSCompanySetting.OS_IsAllowToBankNoteEntry = AppShared.ConvertToBoolean(dt.Rows[597]["CS_IsAllowToBankNoteEntry"]);
                    // Row 599 is the highest index read, which is why the guard requires more than
                    // 599 rows. Reading any row past 599 needs the guard raised to match;
                    // otherwise the indexer throws IndexOutOfRangeException for a table of exactly
                    // 600 rows.
                    ITSCompanySetting.OS_IsAllowOccupancyOnlyBookingSeat = AppShared.ConvertToBoolean(dt.Rows[599]["CS_IsAllowOccupancyOnlyBookingSeat"]);
                }

                // This check runs whether or not the block above ran, so with a short table it
                // also corrects a zero carried over from before. Only exactly zero is replaced: 0
                // becomes 1, while 3 or -2 stay as they are.
                if (SyteVel.BackDateDayShow == 0)
                {
                    SyteVel.BackDateDayShow = 1; //--------Required as is check in Getting Route Method ForBackDay Selection
                }
                // Same rule for the advance window: 0 becomes 1, and any other value is kept.
                if (SyteVel.AdvancedDateDayShow == 0)
                {
                    SyteVel.AdvancedDateDayShow = 1; //--------Required as is check in Getting Route Method ForAdvanced Date Selection
                }
            }
        }
    }
}
