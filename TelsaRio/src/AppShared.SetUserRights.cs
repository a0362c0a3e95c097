/*
 * Reads one row of user permissions out of ITSDatabase.ds_UserRights and spreads it across several
 * shared rights holders: booking, other-branch, general (GA), hold, SMS, report-view, system-level
 * and other-company rights. The call only does work when its flag is true. It snapshots the
 * DataSet, then reads row 0 column by column through ConvertToBoolean, ConvertToInt32 and
 * SafeString, assigning each result as it goes. After the rights are assigned, one of the loaded
 * flags decides whether the default printer is set to A4, with a left margin that depends on
 * Company_Id_Session. Any exception ends the load and goes to SetErrorLog instead of reaching the
 * caller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Management;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing.Imaging;
using System.Xml.Schema;
using System.Web;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Net.NetworkInformation;
using Newtonsoft.Json;

namespace TelsaRio
{
    public static partial class AppShared
    {

        /// <summary>
        /// Copies the signed-in user's rights from the one table of ITSDatabase.ds_UserRights into the
        /// static rights holders. Only row 0 is read. Any field not reached keeps whatever value it
        /// held before the call, so a partial load leaves old and new rights mixed.
        /// </summary>
        public static void SetUserRights(bool IsSetRights)
        {
            // A false flag makes the whole call a no-op: no DataSet is copied, no right changes
            // and nothing is logged. Callers can pass the flag straight through without checking
            // it themselves.
            if (!IsSetRights)
            {
                return;
            }
            #region "Set User Rights"

            // One try covers every step below. The first failing read ends the load at that column
            // and also skips the printer step at the end.
            try
            {
                // Copy() duplicates both schema and rows, so the reads below work on a snapshot
                // that later changes to ds_UserRights cannot disturb mid-load. If ds_UserRights
                // itself is null, this line throws and the catch logs it before any right is
                // touched.
                DataSet Df = ITSDatabase.ds_UserRights.Copy();


                // The rights row sits in the DataSet's one table (each loader of ds_UserRights
                // builds it with one). With no table every right keeps its previous value and no
                // error is logged.
                if (Df.Tables.Count > 0)
                {
                    // Dt refers to a table of the copy, so nothing read through it touches
                    // ds_UserRights.
                    DataTable Dt;

                    // Only the first table is consulted; any further tables in the DataSet are
                    // ignored.
                    Dt = Df.Tables[0];
                    // An empty table is treated like a missing one: every right keeps its previous
                    // value and no error is logged. Rows beyond the first are ignored, so if
                    // several rows come back for a user, only row 0 counts.
                    if (Dt.Rows.Count > 0)
                    {

                        // Every read below uses the column-name indexer, which throws
                        // ArgumentException for a column the table lacks. Assignments run top to
                        // bottom, so a missing column stops the load at that point: members above
                        // it get new values and members below keep old ones. A new column read
                        // therefore needs that column in the table, or a guard like the one on the
                        // FBR block. PickupMemoData feeds XmlSourceMemory, so this field and its
                        // column do not share a name.
                        XmlSourceMemory = ConvertToBoolean(Dt.Rows[0]["PickupMemoData"]);
                        // Booking rights come in sets of three per ticket type: Booking, Modify
                        // and Cancel. For example, the Confirm type reads BookingConfirmTKT,
                        // VoidConfirmTKT and WithdrawnConfirmTKT.
                        UserRightsBoooking.BookingConfirmTKT = ConvertToBoolean(Dt.Rows[0]["BookingConfirmTKT"]);
                        // Modify rights are read from the Void column, and Cancel rights from the
                        // Withdrawn column, of the same ticket type. A new type added here has to
                        // keep that pairing, or its Modify flag would be fed from the wrong
                        // column.
                        UserRightsBoooking.ModifyConfirmTKT = ConvertToBoolean(Dt.Rows[0]["VoidConfirmTKT"]);
                        UserRightsBoooking.CancelConfirmTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnConfirmTKT"]);
                        UserRightsBoooking.BookingPhoneTKT = ConvertToBoolean(Dt.Rows[0]["BookingPhoneTKT"]);
                        UserRightsBoooking.ModifyPhoneTKT = ConvertToBoolean(Dt.Rows[0]["VoidPhoneTKT"]);
                        UserRightsBoooking.CancelPhoneTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnPhoneTKT"]);
                        UserRightsBoooking.BookingAgentTKT = ConvertToBoolean(Dt.Rows[0]["BookingAgentTKT"]);
                        UserRightsBoooking.ModifyAgentTKT = ConvertToBoolean(Dt.Rows[0]["VoidAgentTKT"]);
                        UserRightsBoooking.CancelAgentTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnAgentTKT"]);
                        UserRightsBoooking.BookingBranchTKT = ConvertToBoolean(Dt.Rows[0]["BookingBranchTKT"]);
                        UserRightsBoooking.ModifyBranchTKT = ConvertToBoolean(Dt.Rows[0]["VoidBranchTKT"]);
                        UserRightsBoooking.CancelBranchTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnBranchTKT"]);
                        UserRightsBoooking.BookingGuestTKT = ConvertToBoolean(Dt.Rows[0]["BookingGuestTKT"]);
                        UserRightsBoooking.ModifyGuestTKT = ConvertToBoolean(Dt.Rows[0]["VoidGuestTKT"]);
                        UserRightsBoooking.CancelGuestTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnGuestTKT"]);
                        UserRightsBoooking.BookingBankCardTKT = ConvertToBoolean(Dt.Rows[0]["BookingBankCardTKT"]);
                        UserRightsBoooking.ModifyBankCardTKT = ConvertToBoolean(Dt.Rows[0]["VoidBankCardTKT"]);
                        UserRightsBoooking.CancelBankCardTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnBankCardTKT"]);
                        UserRightsBoooking.BookingCompanyCardTKT = ConvertToBoolean(Dt.Rows[0]["BookingCompanyCardTKT"]);
                        UserRightsBoooking.ModifyCompanyCardTKT = ConvertToBoolean(Dt.Rows[0]["VoidCompanyCardTKT"]);
                        UserRightsBoooking.CancelCompanyCardTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnCompanyCardTKT"]);
                        UserRightsBoooking.BookingWaitingTKT = ConvertToBoolean(Dt.Rows[0]["BookingWaitingTKT"]);
                        UserRightsBoooking.ModifyWaitingTKT = ConvertToBoolean(Dt.Rows[0]["VoidWaitingTKT"]);
                        UserRightsBoooking.CancelWaitingTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnWaitingTKT"]);
                        UserRightsBoooking.BookingOpenTKT = ConvertToBoolean(Dt.Rows[0]["BookingOpenTKT"]);

                        // The Open type continues the same triple; the blank line above does not
                        // start a new group.
                        UserRightsBoooking.ModifyOpenTKT = ConvertToBoolean(Dt.Rows[0]["VoidOpenTKT"]);
                        UserRightsBoooking.CancelOpenTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnOpenTKT"]);
                        UserRightsBoooking.BookingAgentQuotaTKT = ConvertToBoolean(Dt.Rows[0]["BookingAgentQuotaTKT"]);
                        UserRightsBoooking.ModifyAgentQuotaTKT = ConvertToBoolean(Dt.Rows[0]["VoidAgentQuotaTKT"]);
                        UserRightsBoooking.CancelAgentQuotaTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnAgentQuotaTKT"]);
                        // The API, B2C, online agent, online agent phone and API phone types
                        // repeat the Booking, Void and Withdrawn column pattern, each with a TKT
                        // suffix.
                        UserRightsBoooking.BookingAPITKT = ConvertToBoolean(Dt.Rows[0]["BookingAPITKT"]);
                        UserRightsBoooking.ModifyAPITKT = ConvertToBoolean(Dt.Rows[0]["VoidAPITKT"]);
                        UserRightsBoooking.CancelAPITKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnAPITKT"]);
                        UserRightsBoooking.BookingB2CTKT = ConvertToBoolean(Dt.Rows[0]["BookingB2CTKT"]);
                        UserRightsBoooking.ModifyB2CTKT = ConvertToBoolean(Dt.Rows[0]["VoidB2CTKT"]);
                        UserRightsBoooking.CancelB2CTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnB2CTKT"]);
                        UserRightsBoooking.BookingOnlineAgentTKT = ConvertToBoolean(Dt.Rows[0]["BookingOnlineAgentTKT"]);
                        UserRightsBoooking.ModifyOnlineAgentTKT = ConvertToBoolean(Dt.Rows[0]["VoidOnlineAgentTKT"]);
                        UserRightsBoooking.CancelOnlineAgentTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnOnlineAgentTKT"]);
                        UserRightsBoooking.BookingOnlineAgentPhoneTKT = ConvertToBoolean(Dt.Rows[0]["BookingOnlineAgentPhoneTKT"]);
                        UserRightsBoooking.ModifyOnlineAgentPhoneTKT = ConvertToBoolean(Dt.Rows[0]["VoidOnlineAgentPhoneTKT"]);
                        UserRightsBoooking.CancelOnlineAgentPhoneTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnOnlineAgentPhoneTKT"]);
                        UserRightsBoooking.BookingAPIPhoneTKT = ConvertToBoolean(Dt.Rows[0]["BookingAPIPhoneTKT"]);
                        UserRightsBoooking.ModifyAPIPhoneTKT = ConvertToBoolean(Dt.Rows[0]["VoidAPIPhoneTKT"]);
                        UserRightsBoooking.CancelAPIPhoneTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnAPIPhoneTKT"]);

                        // The agent company card type has only Modify and Cancel flags here. They
                        // are read from VoidAgentCompanyCard and WithdrawnAgentCompanyCard with no
                        // TKT suffix, and this method sets no booking flag for that type.
                        UserRightsBoooking.ModifyAgentCompanyCard = ConvertToBoolean(Dt.Rows[0]["VoidAgentCompanyCard"]);
                        UserRightsBoooking.CancelAgentCompanyCard = ConvertToBoolean(Dt.Rows[0]["WithdrawnAgentCompanyCard"]);

                        // From here the member names use a Create, Modify or Cancel suffix, while
                        // the columns keep the Booking, Void or Withdrawn prefix. For example,
                        // OnlineWalletCreate reads BookingOnlineWallet.
                        UserRightsBoooking.OnlineWalletCreate = ConvertToBoolean(Dt.Rows[0]["BookingOnlineWallet"]);
                        UserRightsBoooking.OnlineWalletModify = ConvertToBoolean(Dt.Rows[0]["VoidOnlineWallet"]);
                        UserRightsBoooking.OnlineWalletCancel = ConvertToBoolean(Dt.Rows[0]["WithdrawnOnlineWallet"]);
                        // The branch quota members carry a BR_ prefix that their columns
                        // BookingBranchQuota, VoidBranchQuota and WithdrawnBranchQuota do not
                        // have.
                        UserRightsBoooking.BR_BranchQuotaCreate = ConvertToBoolean(Dt.Rows[0]["BookingBranchQuota"]);
                        UserRightsBoooking.BR_BranchQuotaModify = ConvertToBoolean(Dt.Rows[0]["VoidBranchQuota"]);
                        UserRightsBoooking.BR_BranchQuotaCancel = ConvertToBoolean(Dt.Rows[0]["WithdrawnBranchQuota"]);
                        // The remote payment members follow the same Create, Modify and Cancel
                        // naming over the Booking, Void and Withdrawn columns.
                        UserRightsBoooking.RemotePaymentCreate = ConvertToBoolean(Dt.Rows[0]["BookingRemotePayment"]);
                        UserRightsBoooking.RemotePaymentModify = ConvertToBoolean(Dt.Rows[0]["VoidRemotePayment"]);
                        UserRightsBoooking.RemotePaymentCancel = ConvertToBoolean(Dt.Rows[0]["WithdrawnRemotePayment"]);
                        #region UserRightsOtherBranch


                        // Other-branch rights have no Booking flag: each type sets only Modify and
                        // Cancel, from Void and Withdrawn columns with an _OtherBranch suffix.
                        // ModifyConfirmTKT here reads VoidConfirmTKT_OtherBranch, while the
                        // same-named member of UserRightsBoooking read VoidConfirmTKT. The two
                        // holders can therefore hold different values for one user.
                        UserRightsOtherBranch.ModifyConfirmTKT = ConvertToBoolean(Dt.Rows[0]["VoidConfirmTKT_OtherBranch"]);
                        UserRightsOtherBranch.CancelConfirmTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnConfirmTKT_OtherBranch"]);
                        UserRightsOtherBranch.ModifyPhoneTKT = ConvertToBoolean(Dt.Rows[0]["VoidPhoneTKT_OtherBranch"]);
                        UserRightsOtherBranch.CancelPhoneTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnPhoneTKT_OtherBranch"]);
                        UserRightsOtherBranch.ModifyAgentTKT = ConvertToBoolean(Dt.Rows[0]["VoidAgentTKT_OtherBranch"]);
                        UserRightsOtherBranch.CancelAgentTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnAgentTKT_OtherBranch"]);
                        UserRightsOtherBranch.ModifyBranchTKT = ConvertToBoolean(Dt.Rows[0]["VoidBranchTKT_OtherBranch"]);
                        UserRightsOtherBranch.CancelBranchTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnBranchTKT_OtherBranch"]);
                        UserRightsOtherBranch.ModifyBankCardTKT = ConvertToBoolean(Dt.Rows[0]["VoidBankCardTKT_OtherBranch"]);
                        UserRightsOtherBranch.CancelBankCardTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnBankCardTKT_OtherBranch"]);
                        UserRightsOtherBranch.ModifyGuestTKT = ConvertToBoolean(Dt.Rows[0]["VoidGuestTKT_OtherBranch"]);
                        UserRightsOtherBranch.CancelGuestTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnGuestTKT_OtherBranch"]);
                        UserRightsOtherBranch.ModifyCompanyCardTKT = ConvertToBoolean(Dt.Rows[0]["VoidCompanyCardTKT_OtherBranch"]);
                        UserRightsOtherBranch.CancelCompanyCardTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnCompanyCardTKT_OtherBranch"]);
                        UserRightsOtherBranch.ModifyWaitingTKT = ConvertToBoolean(Dt.Rows[0]["VoidWaitingTKT_OtherBranch"]);
                        UserRightsOtherBranch.CancelWaitingTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnWaitingTKT_OtherBranch"]);
                        UserRightsOtherBranch.ModifyOpenTKT = ConvertToBoolean(Dt.Rows[0]["VoidOpenTKT_OtherBranch"]);
                        UserRightsOtherBranch.CancelOpenTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnOpenTKT_OtherBranch"]);
                        UserRightsOtherBranch.ModifyAgentQuotaTKT = ConvertToBoolean(Dt.Rows[0]["VoidAgentQuotaTKT_OtherBranch"]);
                        UserRightsOtherBranch.CancelAgentQuotaTKT = ConvertToBoolean(Dt.Rows[0]["WithdrawnAgentQuotaTKT_OtherBranch"]);

                        // The wallet and remote payment other-branch members drop the TKT suffix
                        // on both the member and the column.
                        UserRightsOtherBranch.ModifyOnlineWallet = ConvertToBoolean(Dt.Rows[0]["VoidOnlineWallet_OtherBranch"]);
                        UserRightsOtherBranch.CancelOnlineWallet = ConvertToBoolean(Dt.Rows[0]["WithdrawnOnlineWallet_OtherBranch"]);
                        UserRightsOtherBranch.ModifyRemotePayment = ConvertToBoolean(Dt.Rows[0]["VoidRemotePayment_OtherBranch"]);
                        UserRightsOtherBranch.CancelRemotePayment = ConvertToBoolean(Dt.Rows[0]["WithdrawnRemotePayment_OtherBranch"]);


                        // Other-branch quota rights land in members spelled BOA_BranchQuata, which
                        // differ from the BR_BranchQuota names on UserRightsBoooking. Search for
                        // this exact spelling when tracing their use.
                        UserRightsOtherBranch.BOA_BranchQuataModify = ConvertToBoolean(Dt.Rows[0]["VoidBranchQuota_OtherBranch"]);
                        UserRightsOtherBranch.BOA_BranchQuataCancel = ConvertToBoolean(Dt.Rows[0]["WithdrawnBranchQuota_OtherBranch"]);
                        #endregion
                        #region GA Reights
                        // Most GA columns in this first run end in an A that the members do not
                        // carry; for example, AllowRePrint reads PrintReportA. HigherFare,
                        // LessFare, Discount and Internet have no A suffix.
                        UserRightsGA.AllowRePrint = ConvertToBoolean(Dt.Rows[0]["PrintReportA"]);
                        UserRightsGA.AllowBookingAFMin = ConvertToBoolean(Dt.Rows[0]["BFMinutesA"]);
                        UserRightsGA.AllowCancelBFmin = ConvertToBoolean(Dt.Rows[0]["BFWithdrawnTimeA"]);
                        // Raising and lowering a fare come from separate columns, so one can be
                        // granted without the other.
                        UserRightsGA.AllowFareChange = ConvertToBoolean(Dt.Rows[0]["HigherFare"]);
                        UserRightsGA.AllowLessFareChange = ConvertToBoolean(Dt.Rows[0]["LessFare"]);
                        UserRightsGA.AllowBackDateCancel = ConvertToBoolean(Dt.Rows[0]["BackDateCancelA"]);
                        UserRightsGA.AllowDiscount = ConvertToBoolean(Dt.Rows[0]["Discount"]);
                        UserRightsGA.AllowInternet = ConvertToBoolean(Dt.Rows[0]["Internet"]);
                        UserRightsGA.AllowModifyBFMin = ConvertToBoolean(Dt.Rows[0]["ModifyBFMinutesA"]);
                        UserRightsGA.AllowCancelAgentQuota = ConvertToBoolean(Dt.Rows[0]["WithdrawnAgentQuotaA"]);
                        UserRightsGA.ShowAllRoute = ConvertToBoolean(Dt.Rows[0]["ShowAllRouteA"]);
                        UserRightsGA.ShowUserCollection = ConvertToBoolean(Dt.Rows[0]["showUserCollectionA"]);
                        UserRightsGA.AllowStopBooking = ConvertToBoolean(Dt.Rows[0]["StopBookingA"]);
                        UserRightsGA.AllowArrangementXFer = ConvertToBoolean(Dt.Rows[0]["AllowArrangementXFerA"]);
                        UserRightsGA.AllowRouteXFer = ConvertToBoolean(Dt.Rows[0]["AllowRouteXFerA"]);
                        UserRightsGA.ShowBackDate = ConvertToBoolean(Dt.Rows[0]["ShowBackDateA"]);
                        // ApplyRouteBFMin takes its value from RouteWiseColorA, a column whose
                        // name does not follow the member's.
                        UserRightsGA.ApplyRouteBFMin = ConvertToBoolean(Dt.Rows[0]["RouteWiseColorA"]);

                        // These members read columns named differently from themselves; for
                        // example, ShowOnlyBranchCityAgent reads IsShowOnlyCityBranchAgent.
                        UserRightsGA.AllowConfirmToOpen = ConvertToBoolean(Dt.Rows[0]["AllowConfirmTktToOpeneTkt"]);
                        UserRightsGA.ShowAOnlineAgent = ConvertToBoolean(Dt.Rows[0]["ShowOnlineAgent"]);
                        UserRightsGA.ShowOnlyBranchCityAgent = ConvertToBoolean(Dt.Rows[0]["IsShowOnlyCityBranchAgent"]);
                        UserRightsGA.AllowChartSMS = ConvertToBoolean(Dt.Rows[0]["GA_AllowSMSOnChart"]);
                        UserRightsGA.AllowChangeBusStatusPickupTime = ConvertToBoolean(Dt.Rows[0]["GA_AllowChangeBusStatusPickupTime"]);
                        UserRightsGA.GA_IsPromptBackDateBooking = ConvertToBoolean(Dt.Rows[0]["GA_IsPromptBackDateBooking"]);
                        UserRightsGA.AllowModifyFromCity = ConvertToBoolean(Dt.Rows[0]["EditFromCity"]);
                        UserRightsGA.GA_AllowUserToSendBranchAddressSMS = ConvertToBoolean(Dt.Rows[0]["GA_IsAllowBranchAddressSMS"]);
                        UserRightsGA.GA_AllowUserToSendBushubRechargeRequest = ConvertToBoolean(Dt.Rows[0]["GA_IsAllowBushubRechargeRequest"]);
                        // ISParcelBooking, ShowTempHoldLog and IsBranchDepositApproval are set on
                        // UserRightsBoooking even though they sit inside the GA region. The region
                        // markers only group the source and have no effect at run time.
                        UserRightsBoooking.ISParcelBooking = ConvertToBoolean(Dt.Rows[0]["ISParcelBooking"]);
                        UserRightsGA.GA_AllowUserToSetSeatWiseFare = ConvertToBoolean(Dt.Rows[0]["GA_AllowUserToSetSeatWiseFare"]);
                      
                        UserRightsBoooking.ShowTempHoldLog = ConvertToBoolean(Dt.Rows[0]["ShowTempHoldLog"]);
                        UserRightsBoooking.IsBranchDepositApproval = ConvertToBoolean(Dt.Rows[0]["IsBranchDepositApproval"]);
                        // The from-city and to-city edit rights are exclusive: when EditFromCity
                        // is true, AllowModifyToCity is forced to false whatever EditToCity holds.
                        // For example, EditFromCity true with EditToCity true gives from true and
                        // to false, while EditFromCity false with EditToCity true gives from false
                        // and to true. The test relies on AllowModifyFromCity having been assigned
                        // earlier in this call.
                        if (UserRightsGA.AllowModifyFromCity)
                        {
                            UserRightsGA.AllowModifyToCity = false;
                        }
                        else
                        {
                            // EditToCity is read only in this branch, so a table without that
                            // column throws only for users whose from-city right is false.
                            UserRightsGA.AllowModifyToCity = ConvertToBoolean(Dt.Rows[0]["EditToCity"]);
                        }
                        // The integer is cast straight to the SiteAccess enum. C# does not check
                        // such a cast, so a number matching no named member is stored unchanged
                        // and reaches later comparisons as is.
                        UserRightsGA.SiteAccess = (SiteAccess)ConvertToInt32(Dt.Rows[0]["SiteAccess"]);
                        // SiteNames is stored as text next to the SiteAccess level; this method
                        // neither parses it nor checks it against that level.
                        UserRightsGA.SiteNames = SafeString(Dt.Rows[0]["SiteNames"]);
                       
                        UserRightsGA.AllowMultipleBooking = ConvertToBoolean(Dt.Rows[0]["AllowMultipleBooking"]);
                        UserRightsGA.AllowModifyNamephone = ConvertToBoolean(Dt.Rows[0]["AllowModifyNamephone"]);
                      
                        // These six GA_ members take ConvertToInt32 results rather than flags, so
                        // they hold numbers. Their columns lack the GA_ prefix; for example,
                        // PrepaidBranchBooking fills GA_AllowPrepaidBranchBooking.
                        UserRightsGA.GA_AllowPrepaidBranchBooking = ConvertToInt32(Dt.Rows[0]["PrepaidBranchBooking"]);
                        UserRightsGA.GA_AllowChangeRefundCharges = ConvertToInt32(Dt.Rows[0]["AllowChangeRefundCharges"]);
                        UserRightsGA.GA_AllowLessRefundChangees = ConvertToInt32(Dt.Rows[0]["AllowLessRefundChangees"]);
                        UserRightsGA.GA_AllowPetrolPumpModule = ConvertToInt32(Dt.Rows[0]["PetrolPumpModule"]);
                        UserRightsGA.GA_AllowKMEntry = ConvertToInt32(Dt.Rows[0]["AllowKMEntry"]);
                        UserRightsGA.GA_AllowReturnPhoneBooking = ConvertToInt32(Dt.Rows[0]["AllowReturnPhoneBooking"]);
                        // From here the GA members are Boolean again. Apart from SiteAccess, only
                        // the six-member integer run above and GA_AddFareOnModify hold numbers.
                        UserRightsGA.AllowNonReported = ConvertToBoolean(Dt.Rows[0]["AllowNonReported"]);
                        UserRightsGA.GA_AllowToSetLessPhoneCancelTime = ConvertToBoolean(Dt.Rows[0]["AllowToSetLess_PhoneCancelTime"]);
                        UserRightsGA.GA_AllowBookWithNewFare = ConvertToBoolean(Dt.Rows[0]["BookWith_NewFare"]);
                        // The multi-date quota members carry an _Exe suffix that their columns
                        // lack, as do GA_AllowCopyTime_Exe and GA_AllowSetRouteFareFromExe below.
                        UserRightsGA.GA_AllowMultyDateAgentQuota_Exe = ConvertToBoolean(Dt.Rows[0]["GA_AllowMultyDateAgentQuota"]);
                        UserRightsGA.GA_AllowMultyDateBranchQuota_Exe = ConvertToBoolean(Dt.Rows[0]["GA_AllowMultyDateBranchQuota"]);
                        //GA_AllowCopyTime
                        UserRightsGA.GA_AllowCopyTime_Exe = ConvertToBoolean(Dt.Rows[0]["GA_AllowCopyTime"]);
                        //GA_AllowSetRouteFareFrom
                        UserRightsGA.GA_AllowSetRouteFareFromExe = ConvertToBoolean(Dt.Rows[0]["GA_AllowSetRouteFareFrom"]);
                        UserRightsGA.AllowFareChangeInPhoneModify = ConvertToBoolean(Dt.Rows[0]["AllowFareChangeInPhoneModify"]);
                       
                        //GA_AllowSetSeatAsPermanentHold
                        UserRightsGA.GA_AllowSetSeatAsPermanentHold = ConvertToBoolean(Dt.Rows[0]["GA_AllowSetSeatAsPermanentHold"]);
                       
                        UserRightsGA.GA_ModifyOnOtherCompanyRoute = ConvertToBoolean(Dt.Rows[0]["GA_ModifyOnOtherCompanyRoute"]);

                        // GA_AddFareOnModify is an integer, unlike the Boolean rights around it.
                        UserRightsGA.GA_AddFareOnModify = ConvertToInt32(Dt.Rows[0]["GA_AddFareOnModify"]);
                        UserRightsGA.GA_AskCancelBranchUser = ConvertToBoolean(Dt.Rows[0]["GA_ISAskCancelBranchPhoneUser"]);
                        // The hold-release rights go to HoldRights rather than UserRightsGA,
                        // although they come from GA_ columns in the same row.
                        HoldRights.AllowToRemoveHoldByOther = ConvertToBoolean(Dt.Rows[0]["GA_AllowToRemoveHoldByOther"]);
                        HoldRights.AllowRemoveHoldForAllCity = ConvertToBoolean(Dt.Rows[0]["GA_AllowRemoveHoldForAllCity"]);
                        HoldRights.GA_AllowToReleaseAPIB2CHold = ConvertToBoolean(Dt.Rows[0]["GA_AllowToReleaseAPIB2CHold"]);
                        // The SMS resend and bus tracking rights go to SMSRights.
                        // GA_AllowToSendBusTrackSMS reads IsAllowBusTrackingTicketSendSMS.
                        SMSRights.GA_AllowToChangePhoneNoOnResendSMS = ConvertToBoolean(Dt.Rows[0]["GA_AllowToChangePhoneNoOnResendSMS"]);
                        SMSRights.GA_AllowToSendBusTrackSMS = ConvertToBoolean(Dt.Rows[0]["IsAllowBusTrackingTicketSendSMS"]);
                       
                        // IsSetDefaultPageSize, read from IsSetDefaultPageSizeToZero, decides the
                        // printer step at the end of this method. It must stay assigned before
                        // that step, or the test would see the value left by the previous call.
                        SyteVel.IsSetDefaultPageSize = ConvertToBoolean(Dt.Rows[0]["IsSetDefaultPageSizeToZero"]);
                      
                        // The multiple-login and bus-schedule members read columns without the GA_
                        // prefix, the second one named IsAllowBusScheduleOnEXE.
                        UserRightsGA.GA_AllowMultipleLogin = ConvertToBoolean(Dt.Rows[0]["AllowMultipleLogin"]);
                        UserRightsGA.GA_AllowBusScheduleOnEXE = ConvertToBoolean(Dt.Rows[0]["IsAllowBusScheduleOnEXE"]);

                        UserRightsGA.GA_AllowPhoneOnHoldSeat = ConvertToBoolean(Dt.Rows[0]["GA_AllowPhoneOnHoldSeat"]);
                       
                        UserRightsGA.GA_IsBranchPNRModifyCharges = ConvertToBoolean(Dt.Rows[0]["GA_IsBranchPNRModifyCharges"]);
                        UserRightsGA.GA_AllowPickupChangeInModify = ConvertToBoolean(Dt.Rows[0]["GA_AllowPickupChangeInModify"]);
                      
                        UserRightsGA.GA_CalculateCommissionForPrepaidBranch = ConvertToBoolean(Dt.Rows[0]["GA_CalculateCommissionForPrepaidBranch"]);
                        
                        UserRightsGA.GA_AskBranchUserForPhoneBooking = ConvertToBoolean(Dt.Rows[0]["GA_AskBranchUserForPhoneBooking"]);
                        
                        UserRightsGA.GA_AllowFareChangeInOfflineAgentModify = ConvertToBoolean(Dt.Rows[0]["GA_AllowFareChangeInOfflineAgentModify"]);
                        
                        #endregion

                       
                        // The booking log and feedback switches go to SyteVel alongside the page
                        // size flag, from columns ending in OnEXE.
                        SyteVel.IsBookingLog = ConvertToBoolean(Dt.Rows[0]["IsBookingLogOnEXE"]);
                        SyteVel.IsFeedBack = ConvertToBoolean(Dt.Rows[0]["IsFeedBackOnEXE"]);
                      
                        // ConnectingRouteURL is stored as text next to the IsConnectingRoute flag.
                        // This method does not tie the two together, so a URL can be stored while
                        // the flag is false.
                        UserRightsBoooking.ConnectingRouteURL = SafeString(Dt.Rows[0]["GA_ConnectingRouteURL"]);
                        UserRightsBoooking.IsConnectingRoute = ConvertToBoolean(Dt.Rows[0]["GA_IsConnectingRoute"]);
                        UserRightsBoooking.GA_AllowFareChangeInReturnBooking = ConvertToBoolean(Dt.Rows[0]["GA_AllowFareChangeInReturnBooking"]);
                        // Report-view rights map one column to one member, mostly by prefixing
                        // Allow to the column name; for example, CityPickUpWiseChart becomes
                        // AllowCityPickUpWiseChart. BranchUserWiseRefundReport and
                        // CityWiseSeatChart are exceptions, feeding AllowBranchUserWiseRefund and
                        // AllowCityWiseSeatChartReport.
                        UserRightsForReportsView.AllowCityPickUpWiseChart = ConvertToBoolean(Dt.Rows[0]["CityPickUpWiseChart"]);
                        UserRightsForReportsView.AllowCityDropUpWiseChart = ConvertToBoolean(Dt.Rows[0]["CityDropUpWiseChart"]);
                        UserRightsForReportsView.AllowSubRouteWise = ConvertToBoolean(Dt.Rows[0]["SubRouteWisePassenger"]);
                        UserRightsForReportsView.AllowBranchUserWiseCollection = ConvertToBoolean(Dt.Rows[0]["BranchUserWiseCollection"]);
                        UserRightsForReportsView.AllowSeatNumberWiseChart = ConvertToBoolean(Dt.Rows[0]["SeatNumberWiseChart"]);
                        UserRightsForReportsView.AllowBranchUserWiseRefund = ConvertToBoolean(Dt.Rows[0]["BranchUserWiseRefundReport"]);
                        UserRightsForReportsView.AllowMainRouteWiseChart = ConvertToBoolean(Dt.Rows[0]["MainRouteWiseChart"]);
                        UserRightsForReportsView.AllowSeatAllocationChart = ConvertToBoolean(Dt.Rows[0]["SeatAllocationChart"]);
                        UserRightsForReportsView.AllowTimeBranchWiseMemo = ConvertToBoolean(Dt.Rows[0]["TimeBranchWiseMemo"]);
                        UserRightsForReportsView.AllowTimeAllBranchWiseMemo = ConvertToBoolean(Dt.Rows[0]["TimeAllBranchWiseMemo"]);
                        UserRightsForReportsView.AllowAllDayMemo = ConvertToBoolean(Dt.Rows[0]["AllDayMemo"]);
                        UserRightsForReportsView.AllowAllDayMemoBranchWise = ConvertToBoolean(Dt.Rows[0]["AllDayMemoBranchWise"]);
                        UserRightsForReportsView.AllowBooking_Cancel_ReportByRouteTime = ConvertToBoolean(Dt.Rows[0]["Booking_Cancel_ReportByRouteTime"]);
                        UserRightsForReportsView.AllowSeatArrangementReport = ConvertToBoolean(Dt.Rows[0]["SeatArrangementReport"]);
                        UserRightsForReportsView.AllowSubRouteWiseTicketCount = ConvertToBoolean(Dt.Rows[0]["SubRouteWiseTicketCount"]);
                        UserRightsForReportsView.AllowPassengerBookingReport = ConvertToBoolean(Dt.Rows[0]["PassengerBookingReport"]);
                        UserRightsForReportsView.AllowRouteDepartureReport = ConvertToBoolean(Dt.Rows[0]["RouteDepartureReport"]);
                        UserRightsForReportsView.AllowRouteMEMO = ConvertToBoolean(Dt.Rows[0]["RouteMEMO"]);
                        UserRightsForReportsView.AllowPickupWiseInquiry = ConvertToBoolean(Dt.Rows[0]["PickupWiseInquiry"]);
                        UserRightsForReportsView.AllowMainRouteWisePassengerDetails = ConvertToBoolean(Dt.Rows[0]["MainRouteWisePassengerDetails"]);
                        UserRightsForReportsView.AllowRouteTimeBookingMemo = ConvertToBoolean(Dt.Rows[0]["RouteTimeBookingMemo"]);
                        UserRightsForReportsView.AllowBusIncomeReceipt = ConvertToBoolean(Dt.Rows[0]["BusIncomeReceipt"]);
                        UserRightsForReportsView.AllowCityWiseSeatChartReport = ConvertToBoolean(Dt.Rows[0]["CityWiseSeatChart"]);
                        UserRightsForReportsView.AllowBulkTicketPrint = ConvertToBoolean(Dt.Rows[0]["BulkTicketPrint"]);
                        // The RA_ members keep their column names exactly, except
                        // RA_DailyRouteTimeWiseMemo, which reads RA_RouteTimeWiseMemo.
                        UserRightsForReportsView.RA_PNRWiseAmenities = ConvertToBoolean(Dt.Rows[0]["RA_PNRWiseAmenities"]);
                        UserRightsForReportsView.RA_RoutePickupDropChart = ConvertToBoolean(Dt.Rows[0]["RA_RoutePickupDropChart"]);
                        UserRightsForReportsView.RA_DailyRouteTimeWiseMemo = ConvertToBoolean(Dt.Rows[0]["RA_RouteTimeWiseMemo"]);
                        UserRightsForReportsView.RA_FutureBookingGraph = ConvertToBoolean(Dt.Rows[0]["RA_FutureBookingGraph"]);
                       
                        UserRightsForReportsView.RA_CityPickupDropWisechart = ConvertToBoolean(Dt.Rows[0]["RA_CityPickupDropWisechart"]);
                        UserRightsForReportsView.RA_PickupDropReport = ConvertToBoolean(Dt.Rows[0]["RA_PickupDropReport"]);
                        UserRightsForReportsView.RA_ReservationDetailReport = ConvertToBoolean(Dt.Rows[0]["RA_ReservationDetailReport"]);

                  
                        UserRightsForReportsView.RA_PassengerList = ConvertToBoolean(Dt.Rows[0]["RA_PassengerList"]);
                        UserRightsForReportsView.RA_DepartureReportSeatWise = ConvertToBoolean(Dt.Rows[0]["RA_DepartureReportSeatWise"]);
                        UserRightsForReportsView.RA_SeatWiseInquiryReport = ConvertToBoolean(Dt.Rows[0]["RA_SeatWiseInquiryReport"]);
                        UserRightsForReportsView.RA_BranchWiseInquiryReport = ConvertToBoolean(Dt.Rows[0]["RA_BranchWiseInquiryReport"]);
                        UserRightsForReportsView.RA_ReservationDetailReport_Amount = ConvertToBoolean(Dt.Rows[0]["RA_ReservationDetailReport_Amount"]);
                        UserRightsForReportsView.RA_ReservationDetailsReport_Summary = ConvertToBoolean(Dt.Rows[0]["RA_ReservationDetailsReport_Summary"]);
                        UserRightsForReportsView.RA_ViaCityReport = ConvertToBoolean(Dt.Rows[0]["RA_ViaCityReport"]);
                        UserRightsForReportsView.RA_BranchOnWardReport = ConvertToBoolean(Dt.Rows[0]["RA_BranchOnWardReport"]);
                        UserRightsForReportsView.RA_LetestBookingReport = ConvertToBoolean(Dt.Rows[0]["RA_LetestBookingReport"]);
                     
                        UserRightsForReportsView.RA_PassengerPickupDropChart = ConvertToBoolean(Dt.Rows[0]["RA_PassengerPickupDropChart"]);
                        #region "Other Comapny Rights"
                        
                        // The other-company block is the only guarded read. When FBR_ConfirmCreate
                        // is absent, every OtherCompanyBookingRights member keeps its previous
                        // value and the load goes on to the printer step. The test checks only
                        // that one column, so the other FBR_ columns are expected with it. A table
                        // that has FBR_ConfirmCreate but lacks another FBR_ column throws partway
                        // through, which also skips the printer step.
                        if (Dt.Columns.Contains("FBR_ConfirmCreate"))
                        {
                            // Each column here maps to the member of the same name, in Create,
                            // Modify and Cancel order for each booking type.
                            OtherCompanyBookingRights.FBR_ConfirmCreate = ConvertToBoolean(Dt.Rows[0]["FBR_ConfirmCreate"]);
                            OtherCompanyBookingRights.FBR_ConfirmModify = ConvertToBoolean(Dt.Rows[0]["FBR_ConfirmModify"]);
                            OtherCompanyBookingRights.FBR_ConfirmCancel = ConvertToBoolean(Dt.Rows[0]["FBR_ConfirmCancel"]);
                            //FBR_PhoneCreate
                            OtherCompanyBookingRights.FBR_PhoneCreate = ConvertToBoolean(Dt.Rows[0]["FBR_PhoneCreate"]);
                            OtherCompanyBookingRights.FBR_PhoneModify = ConvertToBoolean(Dt.Rows[0]["FBR_PhoneModify"]);
                            OtherCompanyBookingRights.FBR_PhoneCancel = ConvertToBoolean(Dt.Rows[0]["FBR_PhoneCancel"]);
                            //FBR_AgentCreate
                            OtherCompanyBookingRights.FBR_AgentCreate = ConvertToBoolean(Dt.Rows[0]["FBR_AgentCreate"]);
                            OtherCompanyBookingRights.FBR_AgentModify = ConvertToBoolean(Dt.Rows[0]["FBR_AgentModify"]);
                            OtherCompanyBookingRights.FBR_AgentCancel = ConvertToBoolean(Dt.Rows[0]["FBR_AgentCancel"]);
                            //FBR_BranchCreate
                            OtherCompanyBookingRights.FBR_BranchCreate = ConvertToBoolean(Dt.Rows[0]["FBR_BranchCreate"]);
                            OtherCompanyBookingRights.FBR_BranchModify = ConvertToBoolean(Dt.Rows[0]["FBR_BranchModify"]);
                            OtherCompanyBookingRights.FBR_BranchCancel = ConvertToBoolean(Dt.Rows[0]["FBR_BranchCancel"]);
                            //FBR_GuestCreate
                            OtherCompanyBookingRights.FBR_GuestCreate = ConvertToBoolean(Dt.Rows[0]["FBR_GuestCreate"]);
                            OtherCompanyBookingRights.FBR_GuestModify = ConvertToBoolean(Dt.Rows[0]["FBR_GuestModify"]);
                            OtherCompanyBookingRights.FBR_GuestCancel = ConvertToBoolean(Dt.Rows[0]["FBR_GuestCancel"]);
                            //FBR_BankCardCreate
                            OtherCompanyBookingRights.FBR_BankCardCreate = ConvertToBoolean(Dt.Rows[0]["FBR_BankCardCreate"]);
                            OtherCompanyBookingRights.FBR_BankCardModify = ConvertToBoolean(Dt.Rows[0]["FBR_BankCardModify"]);
                            OtherCompanyBookingRights.FBR_BankCardCancel = ConvertToBoolean(Dt.Rows[0]["FBR_BankCardCancel"]);
                            //FBR_WaitingCreate
                            OtherCompanyBookingRights.FBR_WaitingCreate = ConvertToBoolean(Dt.Rows[0]["FBR_WaitingCreate"]);
                            OtherCompanyBookingRights.FBR_WaitingModify = ConvertToBoolean(Dt.Rows[0]["FBR_WaitingModify"]);
                            OtherCompanyBookingRights.FBR_WaitingCancel = ConvertToBoolean(Dt.Rows[0]["FBR_WaitingCancel"]);
                            //FBR_CompanyCardCreate
                            OtherCompanyBookingRights.FBR_CompanyCardCreate = ConvertToBoolean(Dt.Rows[0]["FBR_CompanyCardCreate"]);
                            OtherCompanyBookingRights.FBR_CompanyCardModify = ConvertToBoolean(Dt.Rows[0]["FBR_CompanyCardModify"]);
                            OtherCompanyBookingRights.FBR_CompanyCardCancel = ConvertToBoolean(Dt.Rows[0]["FBR_CompanyCardCancel"]);
                            //FBR_OnlineAgentCreate
                            OtherCompanyBookingRights.FBR_OnlineAgentCreate = ConvertToBoolean(Dt.Rows[0]["FBR_OnlineAgentCreate"]);
                            OtherCompanyBookingRights.FBR_OnlineAgentModify = ConvertToBoolean(Dt.Rows[0]["FBR_OnlineAgentModify"]);
                            OtherCompanyBookingRights.FBR_OnlineAgentCancel = ConvertToBoolean(Dt.Rows[0]["FBR_OnlineAgentCancel"]);

                            // The API and B2C agent triples have no marker comment, but they
                            // follow the same same-name mapping.
                            OtherCompanyBookingRights.FBR_APIAgentCreate = ConvertToBoolean(Dt.Rows[0]["FBR_APIAgentCreate"]);
                            OtherCompanyBookingRights.FBR_APIAgentModify = ConvertToBoolean(Dt.Rows[0]["FBR_APIAgentModify"]);
                            OtherCompanyBookingRights.FBR_APIAgentCancel = ConvertToBoolean(Dt.Rows[0]["FBR_APIAgentCancel"]);

                            OtherCompanyBookingRights.FBR_B2CAgentCreate = ConvertToBoolean(Dt.Rows[0]["FBR_B2CAgentCreate"]);
                            OtherCompanyBookingRights.FBR_B2CAgentModify = ConvertToBoolean(Dt.Rows[0]["FBR_B2CAgentModify"]);
                            OtherCompanyBookingRights.FBR_B2CAgentCancel = ConvertToBoolean(Dt.Rows[0]["FBR_B2CAgentCancel"]);
                            //FBR_AgentQuotaCreate
                            OtherCompanyBookingRights.FBR_AgentQuotaCreate = ConvertToBoolean(Dt.Rows[0]["FBR_AgentQuotaCreate"]);
                            OtherCompanyBookingRights.FBR_AgentQuotaModify = ConvertToBoolean(Dt.Rows[0]["FBR_AgentQuotaModify"]);
                            OtherCompanyBookingRights.FBR_AgentQuotaCancel = ConvertToBoolean(Dt.Rows[0]["FBR_AgentQuotaCancel"]);
                            //FBR_WELTATOWalletCreate
                            OtherCompanyBookingRights.FBR_WELTATOWalletCreate = ConvertToBoolean(Dt.Rows[0]["FBR_WELTATOWalletCreate"]);
                            OtherCompanyBookingRights.FBR_WELTATOWalletModify = ConvertToBoolean(Dt.Rows[0]["FBR_WELTATOWalletModify"]);
                            OtherCompanyBookingRights.FBR_WELTATOWalletCancel = ConvertToBoolean(Dt.Rows[0]["FBR_WELTATOWalletCancel"]);

                            // Remote payment closes the block; a new FBR_ type added here also
                            // falls under the single-column guard above.
                            OtherCompanyBookingRights.FBR_RemotePaymentCreate = ConvertToBoolean(Dt.Rows[0]["FBR_RemotePaymentCreate"]);
                            OtherCompanyBookingRights.FBR_RemotePaymentModify = ConvertToBoolean(Dt.Rows[0]["FBR_RemotePaymentModify"]);
                            OtherCompanyBookingRights.FBR_RemotePaymentCancel = ConvertToBoolean(Dt.Rows[0]["FBR_RemotePaymentCancel"]);
                        }
                       

                        // The printer is set only when the page size flag loaded above is true,
                        // and the company id picks the left margin. Company 370 gets a left margin
                        // of 0.1 times 29.7, about 2.97, and every other company gets 0.1 times
                        // 28, about 2.8. Both branches use a bottom margin of 0.1 times 31.5,
                        // about 3.15. When the flag is false, neither branch runs and the printer
                        // is left as it was.
                        if (SyteVel.IsSetDefaultPageSize && Company_Id_Session != 370)
                        {
                            // The margins are float products, so they come out near but not
                            // exactly 2.8 and 3.15, because 0.1F cannot be stored exactly.
                            float Fst_Left_Margin = 0.1F * float.Parse("28");
                            float Fst_Bottam_Margin = 0.1F * float.Parse("31.5");
                          
                            // The bottom margin is passed before the left margin, so check the
                            // argument order when changing either value. CurDrpPrinterName names
                            // the printer and A4 names the paper.
                            ITSPrinter.SetDefaultPrinter(CurDrpPrinterName, "A4", Fst_Bottam_Margin, Fst_Left_Margin);

                          
                        }
                        else if (SyteVel.IsSetDefaultPageSize && Company_Id_Session == 370)
                        {
                            // Only the left margin differs from the branch above; the paper name
                            // and bottom margin are the same.
                            float Fst_Left_Margin = 0.1F * float.Parse("29.7");
                            float Fst_Bottam_Margin = 0.1F * float.Parse("31.5");
                          
                            ITSPrinter.SetDefaultPrinter(CurDrpPrinterName, "A4", Fst_Bottam_Margin, Fst_Left_Margin);
                        }
                        #endregion              
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message is appended directly after the fixed text with no space
                // between them. The exception is not rethrown, so the caller returns normally and
                // only the log records that the load stopped. A failure inside the printer call
                // also ends up here.
                SetErrorLog("Error On SetUserRights" + ex.Message);
            }
            #endregion
        }
    }
}
