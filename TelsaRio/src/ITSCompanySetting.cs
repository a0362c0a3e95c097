/*
 * Holds process-wide settings as public static fields that any code can read or overwrite at any
 * time, with no locking, validation or change notification. Each field starts at false, zero or an
 * empty string, so readers see those values until something assigns them. Nothing here makes sure
 * that assignment happens first, or that related values agree with each other. Feature switches
 * are plain bools, money amounts are doubles, and sizes, hours and years are ints.
 */
namespace TelsaRio
{
    public static class ITSCompanySetting
    {
        public static bool OS_IsRemotePaymentTDR = false;
        /// <summary>
        /// Kept as a double, so any value fits, including negative or fractional amounts; no range
        /// is applied here.
        /// </summary>
        public static double OS_RemotePaymentTDRCharge = 0;
        public static bool OS_IsIncludeRemotePaymentTDR = false;
        public static bool OS_IsApplyGST = false;
        public static bool OS_ShowRateOnSeat = false;
        public static bool OS_DisplayTotalFareOnChart = false;

        public static bool OS_ISAskBirthDate = false;
        /// <summary>
        /// The start and end years both default to 0 and are set independently, so no rule here
        /// keeps OS_StartYear at or below OS_EndYear.
        /// </summary>
        public static int OS_StartYear = 0;
        public static int OS_EndYear = 0;
        public static bool OS_AskOTPOnPhoneBooking = false;
        public static bool OS_AllowModifyCharge = false;

        public static bool OS_AllowFillAgentDetail = false;
        public static bool OS_AskOTPOnModifyBooking = false;
        public static bool OS_ApplyEnRouteQuota = false;
        public static bool OS_DisplayBookSeatFareOnChart = false;
        public static string FemaleSeatHalfColor = "";
        public static bool OS_IsBranchPNRModifyCharges = false;
        public static bool OS_PRINTQRCodeInTicket = false;
        public static bool OS_IsCheckDiscount = false;

        public static bool OS_GetExtraValueOnFare = false;
        public static bool OS_IsMultiViewColorSet = false;
        public static string OS_MultiViewColorCode = "";
        public static string OS_SetDefaultBrowser = "";
        public static bool OS_IsLocationMessagesCenterOfScreen = false;
        /// <summary>
        /// Both message dimensions start at 0 and accept any int, including negative ones; no bound
        /// is applied here.
        /// </summary>
        public static int OS_MessageWidth = 0;
        public static int OS_MessageHeight = 0;
        public static bool OS_NotDisplayUBLBOnChart = false;
        public static bool OS_AskOTPOnBankCardBooking = false;
        public static bool AllowToRechargeFromPayTM = false;
        #region Insurance
        /// <summary>
        /// OS_InsuranceAmount is a double with no range check, and the three insurance bools above
        /// it are independent, so any combination of them can be set.
        /// </summary>
        public static bool OS_InsuranceBranch = false;
        public static bool OS_InsuranceLogin = false;
        public static bool OS_InsuranceOffline = false;
        public static double OS_InsuranceAmount = 0;
        #endregion
        public static bool OS_IsAskIDProof = false;
        public static bool OS_IsIDProofMandatory = false;
        public static bool OS_IsCrossStateIDProofMandatory = false;
        public static bool OS_IsAgentTicketsMandatory = false;
        public static bool CDH_IsAddAgentFromBookingPage = false;
        public static bool OS_IsShowDepositBranch = false;
        public static bool OS_IsAllowModifySeatFare = false;
        #region "Branch QR Code Booking"
        /// <summary>
        /// This charge is separate from OS_RemotePaymentTDRCharge, and nothing links the two, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public static double OS_QRCodePaymentTDRCharge = 0;
        public static bool OS_IsAllowQRCodeBooking = false;
        #endregion
        /// <summary>
        /// The minimum and maximum fare both start at 0 and are assigned separately, so nothing
        /// here enforces OS_MinFare &lt;= OS_MaxFare.
        /// </summary>
        public static double OS_MinFare = 0;
        public static double OS_MaxFare = 0;
        public static bool OS_IsDisplayPlusSign = false;
        public static bool OS_AskOTPOnReporting = false;
        public static bool OS_IsCheckFareAsBusSeatType = false;
        /// <summary>
        /// An int count of hours that defaults to 0; negative values are not rejected here.
        /// </summary>
        public static int OS_DisableDoNotAllowFareChangeHours = 0;
        public static bool OS_IsPhoneTicketPrint = false;
        public static bool OS_IsNewDiscountScheme = false;
        public static bool OS_ModifySeatFareBasedOnFareChange = false;
        public static bool OS_IsCompanyPNRNO = false;
        public static bool OS_IsShow_SeatAvailability_WithBusNo = false;
        public static bool OS_IsShowSubRoueStopBooking = false;
        public static bool OS_IsDisplayRightSign = false;
        public static bool OS_NewTicketFormat = false;
        public static bool OS_HideFareBoxBasedOnSeatFare = false;
        public static bool OS_AllowMultiplePickup = false;
        public static bool OS_IsAllowAgentQRCodeBooking = false;
        public static bool OS_IsAllowToBankNoteEntry = false;
        public static bool OS_IsAllowOccupancyOnlyBookingSeat = false;

    }
}
