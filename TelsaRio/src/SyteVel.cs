/*
 * Holds application-wide options as public static fields, filled once by the static constructor
 * from PublicExeSetting.GetExeSetting, which is given a key name and a fallback value each time.
 * Most values are read from that store and passed through Convert.ToInt32 or Convert.ToBoolean.
 * Two are cast straight to AppShared enums. A few are set to fixed starting values instead of
 * being read. The CLR runs the constructor once, under its own lock, just before the first access
 * to any static member of SyteVel, so every reader sees values taken from the store at that
 * moment; because the fields are writable, any later change made elsewhere replaces them for the
 * whole process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static TelsaRio.AppShared;

namespace TelsaRio
{
    public static partial class SyteVel
    {
        /// <summary>
        /// Runs exactly once per application domain. If any conversion here throws, the CLR wraps
        /// it in a TypeInitializationException at the first touch of SyteVel and rethrows that same
        /// exception on every later access, so a single bad stored value makes all of these
        /// settings unreachable. The assignments are independent of each other, so their order can
        /// change, except where two statements write the same field.
        /// </summary>
        static  SyteVel()
        {
            // If the store returns a string, Convert.ToInt32 parses it, so "3" gives 3 and "abc"
            // throws FormatException. If it returns a double, the value is rounded to even, so 2.5
            // becomes 2 and 3.5 becomes 4. A null result becomes 0 rather than throwing.
            ThemeID = Convert.ToInt32(PublicExeSetting.GetExeSetting("Theme", 1));
            // Unlike the Convert calls around it, this is a plain cast. If GetExeSetting returns
            // object, the result must be a boxed AppShared.BookingDate or a boxed value of its
            // underlying integer type; a stored string such as "2" would throw
            // InvalidCastException instead of being parsed.
            DateSet = (AppShared.BookingDate) PublicExeSetting.GetExeSetting("DateSet", 2);

            // Same plain-cast rule as DateSet: no parsing or widening is done here, so the stored
            // value must already have the exact boxed type the cast expects.
            PrintReport = (AppShared.PrintReport) PublicExeSetting.GetExeSetting("PrintReport", 1);
            DefaultBookingType = Convert.ToInt32(PublicExeSetting.GetExeSetting("DefaultBookingType", ITSConst.BookingType.FullBooking));
            // When the store hands back a string, Convert.ToBoolean accepts only "True" or
            // "False", ignoring case and surrounding spaces, so "1" or "yes" throws
            // FormatException. A boxed number gives true for any non-zero value, and null gives
            // false.
            DefaultToolTip = Convert.ToBoolean(PublicExeSetting.GetExeSetting("DefaultToolTip", ITSConst.CBBool.Yes));
            RoutePopUpNeed = Convert.ToBoolean(PublicExeSetting.GetExeSetting("RoutePopUpNeed", ITSConst.CBBool.Yes));
            PhoneValidationNeed = Convert.ToBoolean(PublicExeSetting.GetExeSetting("PhoneValidationNeed", ITSConst.CBBool.Yes));
            NetRateVisible = Convert.ToBoolean(PublicExeSetting.GetExeSetting("NetRateVisible", ITSConst.CBBool.Yes));
            // This colour is fixed here and has no setting key, so changing it in the store has no
            // effect; it can only be changed by assigning the field elsewhere.
            ChartStopBookingColor = Color.Green;
            SetFocusOnFare = Convert.ToBoolean(PublicExeSetting.GetExeSetting("SetFocusOnFare", ITSConst.CBBool.Yes));
            ShowStopBookingRoute = Convert.ToBoolean(PublicExeSetting.GetExeSetting("ShowStopBookingRoute", ITSConst.CBBool.Yes));
            ShowAvailability = Convert.ToBoolean(PublicExeSetting.GetExeSetting("ShowAvailability", ITSConst.CBBool.Yes));

            // Each auto-delete time is kept as two separate integers, an hour part and a minute
            // part, and they are read one at a time. Code that uses them must read both fields of
            // a pair, because neither field is normalised against the other.
            RM_AutoDeletePHHour = Convert.ToInt32(PublicExeSetting.GetExeSetting("RM_AutoDeletePHHour", ITSConst.ItsDefaultValue.RM_AutoDeletePHHour));
            RM_AutoDeletePHMins = Convert.ToInt32(PublicExeSetting.GetExeSetting("RM_AutoDeletePHMins", ITSConst.ItsDefaultValue.RM_AutoDeletePHMins));

            BM_AutoDeletePHHour = Convert.ToInt32(PublicExeSetting.GetExeSetting("BM_AutoDeletePHHour", ITSConst.ItsDefaultValue.RM_AutoDeletePHHour));
            BM_AutoDeletePHMins = Convert.ToInt32(PublicExeSetting.GetExeSetting("BM_AutoDeletePHMins", ITSConst.ItsDefaultValue.RM_AutoDeletePHMins));


            // The CM pair has its own keys and its own defaults in ITSConst.ItsDefaultValue, so it
            // can differ from the RM and BM pairs.
            CM_AutoDeletePHHour = Convert.ToInt32(PublicExeSetting.GetExeSetting("CM_AutoDeletePHHour", ITSConst.ItsDefaultValue.CM_AutoDeletePHHour));
            CM_AutoDeletePHMins = Convert.ToInt32(PublicExeSetting.GetExeSetting("CM_AutoDeletePHMins", ITSConst.ItsDefaultValue.CM_AutoDeletePHMins));

            HasPhoneAutoCancel = Convert.ToBoolean(PublicExeSetting.GetExeSetting("HasPhoneAutoCancel", ITSConst.CBBool.Yes));
            AllowChartSMS = Convert.ToBoolean(PublicExeSetting.GetExeSetting("AllowChartSMS", ITSConst.CBBool.Yes));
            CompanySMSActive = Convert.ToBoolean(PublicExeSetting.GetExeSetting("CompanySMSActive", ITSConst.CBBool.Yes));

            // Defaults differ from key to key: some switches, such as this one and PhoneRequired,
            // fall back to CBBool.No, while most fall back to CBBool.Yes. Check the second
            // argument before assuming a feature is on when its key is missing.
            ShowRouteCode = Convert.ToBoolean(PublicExeSetting.GetExeSetting("ShowRouteCode", ITSConst.CBBool.No));
            ShowAgentCode = Convert.ToBoolean(PublicExeSetting.GetExeSetting("ShowAgentCode", ITSConst.CBBool.Yes));
            MinutesForRoute = Convert.ToInt32(PublicExeSetting.GetExeSetting("MinutesForRoute", ITSConst.ItsDefaultValue.MinutesForRoute));

            // The back-date and advance-date counts are plain integers with no range check here; a
            // negative or zero value from the store is passed on to readers unchanged.
            BackDateDayShow = Convert.ToInt32(PublicExeSetting.GetExeSetting("BackDateDayShow", ITSConst.ItsDefaultValue.BackDateDayShow));
            AdvancedDateDayShow = Convert.ToInt32(PublicExeSetting.GetExeSetting("AdvancedDateDayShow", ITSConst.ItsDefaultValue.AdvancedDateDayShow));
            PhoneRequired = Convert.ToBoolean(PublicExeSetting.GetExeSetting("PhoneRequired", ITSConst.CBBool.No));
            FemaleSeatInBerth = Convert.ToBoolean(PublicExeSetting.GetExeSetting("FemaleSeatInBerth", ITSConst.CBBool.Yes));
            IsMaleBesideFemale = Convert.ToBoolean(PublicExeSetting.GetExeSetting("IsMaleBesideFemale", ITSConst.CBBool.Yes));
            CheckForLadiesRestriction = Convert.ToBoolean(PublicExeSetting.GetExeSetting("CheckForLadiesRestriction", ITSConst.CBBool.Yes));

            RightsForSetPendingAmount = Convert.ToBoolean(PublicExeSetting.GetExeSetting("RightsForSetPendingAmount", ITSConst.CBBool.Yes));
            IsRouteXFerOPEN = Convert.ToBoolean(PublicExeSetting.GetExeSetting("IsRouteXFerOPEN", ITSConst.CBBool.Yes));
            IsArrngementXFerOPEN = Convert.ToBoolean(PublicExeSetting.GetExeSetting("IsArrngementXFerOPEN", ITSConst.CBBool.Yes));
            // The refresh intervals are whole numbers with no lower bound enforced here, so a
            // stored 0 reaches whichever code uses it as a timer period.
            RefreshChartMin = Convert.ToInt32(PublicExeSetting.GetExeSetting("RefreshChartMin", ITSConst.ItsDefaultValue.RefreshChartMin));
            AllowAutoChartRefresh = Convert.ToBoolean(PublicExeSetting.GetExeSetting("AllowAutoChartRefresh", ITSConst.CBBool.Yes));
            RefreshDataMins = Convert.ToInt32(PublicExeSetting.GetExeSetting("RefreshDataMins", ITSConst.ItsDefaultValue.RefreshDataMins));
            // Unlike the switches around it, the fallback here comes from ITSConst.ItsDefaultValue
            // rather than CBBool, so this default is changed in a different place.
            IsRefreshDataActive = Convert.ToBoolean(PublicExeSetting.GetExeSetting("IsRefreshDataActive", ITSConst.ItsDefaultValue.IsRefreshDataActive));


            CanPrintCancelTicket = Convert.ToBoolean(PublicExeSetting.GetExeSetting("CanPrintCancelTicket", ITSConst.CBBool.Yes));
            // Starts as an empty string and is not read from the store, so readers see "" rather
            // than null until some other code assigns it.
            KillBrowserList = string.Empty;
            KillBrowserMIN = Convert.ToInt32(PublicExeSetting.GetExeSetting("KillBrowserMIN", ITSConst.ItsDefaultValue.KillBrowserMIN));
            AutoAvailabilty = Convert.ToBoolean(PublicExeSetting.GetExeSetting("AutoAvailabilty", ITSConst.CBBool.Yes));
            // Also fixed to an empty string here and not read from settings; VR_VersonRemarks
            // further down is a separate field that is set the same way.
            VersionRemarks = string.Empty;

            // The URL and link name start empty and are not loaded here, while the matching
            // visibility flag is loaded; a true ADLABSVISIBLE can therefore exist while both
            // strings are still empty.
            ADLABSURL = string.Empty;
            ADLABSLINKNAME = string.Empty;
            ADLABSVISIBLE = Convert.ToBoolean(PublicExeSetting.GetExeSetting("ADLABSVISIBLE", ITSConst.CBBool.Yes));
            // Although the name reads like a flag, it is converted to an int, so readers compare
            // it with numbers rather than testing it as true or false.
            IsBlinkMF = Convert.ToInt32(PublicExeSetting.GetExeSetting("IsBlinkMF", ITSConst.ItsDefaultValue.IsBlinkMF));


            //OnlineExeSetting
            OS_IsSeatWiseFare = Convert.ToInt32(PublicExeSetting.GetExeSetting("OS_IsSeatWiseFare", ITSConst.SeatWiseFare.YesCanChange));
            // Stored as an int with an ITSConst.ChangePassword member as fallback, so it can hold
            // more than a yes/no choice, as can OS_IsSeatWiseFare on the previous line.
            OS_IsChangePassword = Convert.ToInt32(PublicExeSetting.GetExeSetting("OS_IsChangePassword", ITSConst.ChangePassword.YesForceful));
            OS_AllowToAskBusSchedule = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_AllowToAskBusSchedule", ITSConst.CBBool.Yes));
            OS_AllowToShowScreenSaver = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_AllowToShowScreenSaver", ITSConst.CBBool.No));
            OS_ScreenSaverMinute = Convert.ToInt32(PublicExeSetting.GetExeSetting("OS_ScreenSaverMinute", ITSConst.ItsDefaultValue.OS_ScreenSaverMinute));
            OS_IdleAllowToExit = Convert.ToInt32(PublicExeSetting.GetExeSetting("OS_IdleAllowToExit", ITSConst.ItsDefaultValue.OS_IdleAllowToExit));
            OS_ModifyTicketFareChangeAlert = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_ModifyTicketFareChangeAlert", ITSConst.CBBool.No));


            // Unlike the earlier CM pair, the minutes are read before the hour here. The two pairs
            // use different keys, so both exist side by side.
            CM_AutoDeletePhoneBookMinutes = Convert.ToInt32(PublicExeSetting.GetExeSetting("CM_AutoDeletePhoneBookMinutes", ITSConst.ItsDefaultValue.CM_AutoDeletePhoneBookMinutes));
            CM_AutoDeletePhoneBookHour = Convert.ToInt32(PublicExeSetting.GetExeSetting("CM_AutoDeletePhoneBookHour", ITSConst.ItsDefaultValue.CM_AutoDeletePhoneBookHour));

            RM_AutoDeletePhoneBookMinutes = Convert.ToInt32(PublicExeSetting.GetExeSetting("RM_AutoDeletePhoneBookMinutes", ITSConst.ItsDefaultValue.RM_AutoDeletePhoneBookMinutes));
            RM_AutoDeletePhoneBookHour = Convert.ToInt32(PublicExeSetting.GetExeSetting("RM_AutoDeletePhoneBookHour", ITSConst.ItsDefaultValue.RM_AutoDeletePhoneBookHour));


            // The fallback comes from ITSConst.IsFocusOnPickup rather than CBBool, but the value
            // still goes through Convert.ToBoolean like the other switches.
            OS_IsFocusOnPickup = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_IsFocusOnPickup", ITSConst.IsFocusOnPickup.No));
            OS_AllowToAskAgentRefund = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_AllowToAskAgentRefund", ITSConst.CBBool.No));
            OS_AllowCouponCode = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_AllowCouponCode", ITSConst.CBBool.No));
            OS_AllowToShowPastBooking = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_AllowToShowPastBooking", ITSConst.CBBool.No));
            OS_IsBranchBookingAsConfirm = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_IsBranchBookingAsConfirm", ITSConst.CBBool.No));

            OBRS_AllowCouponCode = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OBRS_AllowCouponCode", ITSConst.CBBool.Yes));
            OCBR_AllowReprint = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OCBR_AllowReprint", ITSConst.CBBool.Yes));

            OS_IsReturnPhoneBookBranchCityOnly = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_IsReturnPhoneBookBranchCityOnly", ITSConst.CBBool.No));

            // The upper limit on company-card bookings is taken as stored, with no check that it
            // is positive.
            OS_MaxCompanyCardBooking = Convert.ToInt32(PublicExeSetting.GetExeSetting("OS_MaxCompanyCardBooking", ITSConst.ItsDefaultValue.OS_MaxCompanyCardBooking));
            OS_DisplayAllFareBox = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_DisplayAllFareBox", ITSConst.CBBool.No));
            ShowSeatDetailLongTime = Convert.ToBoolean(PublicExeSetting.GetExeSetting("ShowSeatDetailLongTime", ITSConst.CBBool.No));

            OS_AllowToSetAmenities = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_AllowToSetAmenities", ITSConst.CBBool.No));
            OS_LastLocationByBusNo = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_LastLocationByBusNo", ITSConst.CBBool.Yes));
            OS_IsShowAgentPendingAmount = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_IsShowAgentPendingAmount", ITSConst.CBBool.Yes));
            ISCountTableInBooked = Convert.ToBoolean(PublicExeSetting.GetExeSetting("ISCountTableInBooked", ITSConst.CBBool.Yes));
            OS_IsFirstYesAndPrint = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_IsFirstYesAndPrint", ITSConst.CBBool.No));
            OS_IsHideYesAndPrint = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_IsHideYesAndPrint", ITSConst.CBBool.No));

            OS_PhoneBookingToRemotePayment = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_PhoneBookingToRemotePayment", ITSConst.CBBool.No));
            OS_AllowToShowPastPhoneBooking = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_AllowToShowPastPhoneBooking", ITSConst.CBBool.No));

            // The four reason prompts below take their fallbacks from ITSConst.ItsDefaultValue, so
            // their defaults are set there and not through CBBool.
            BM_IsAskReprintReason = Convert.ToBoolean(PublicExeSetting.GetExeSetting("BM_IsAskReprintReason", ITSConst.ItsDefaultValue.BM_IsAskReprintReason));
            BM_IsAskModifyReason = Convert.ToBoolean(PublicExeSetting.GetExeSetting("BM_IsAskModifyReason", ITSConst.ItsDefaultValue.BM_IsAskModifyReason));
            BM_IsAskCancelReason = Convert.ToBoolean(PublicExeSetting.GetExeSetting("BM_IsAskCancelReason", ITSConst.ItsDefaultValue.BM_IsAskCancelReason));
            BM_IsAskNonReportedReason = Convert.ToBoolean(PublicExeSetting.GetExeSetting("BM_IsAskNonReportedReason", ITSConst.ItsDefaultValue.BM_IsAskNonReportedReason));
            BM_AskOTPOnPhoneBooking = Convert.ToBoolean(PublicExeSetting.GetExeSetting("BM_AskOTPOnPhoneBooking", ITSConst.CBBool.Yes));

            OS_MaxCouponCodeBooking = Convert.ToInt32(PublicExeSetting.GetExeSetting("OS_MaxCouponCodeBooking", ITSConst.ItsDefaultValue.OS_MaxCouponCodeBooking));

            OS_AllowToFetchAllPaxDetail = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_AllowToFetchAllPaxDetail", ITSConst.CBBool.No));

            OS_AgeRequired = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_AgeRequired", ITSConst.CBBool.No));

            ES_IsShowCalender = Convert.ToBoolean(PublicExeSetting.GetExeSetting("ES_IsShowCalender", ITSConst.CBBool.Yes));
            IsSetDefaultPageSize = Convert.ToBoolean(PublicExeSetting.GetExeSetting("IsSetDefaultPageSize", ITSConst.CBBool.No));

            // Explicitly set to null, so any reader must handle null before indexing or looping
            // over the array.
            PhoneChara = null;
            ES_IsShowBusTypeFilter = Convert.ToBoolean(PublicExeSetting.GetExeSetting("ES_IsShowBusTypeFilter", ITSConst.CBBool.No));
            ES_IsHTTPS = Convert.ToBoolean(PublicExeSetting.GetExeSetting("ES_IsHTTPS", ITSConst.CBBool.Yes));


            OS_PrintGSTInvoice = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_PrintGSTInvoice", ITSConst.CBBool.No));
            OS_ESendGSTInvoice = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_ESendGSTInvoice", ITSConst.CBBool.No));

            IsBookingLog = Convert.ToBoolean(PublicExeSetting.GetExeSetting("IsBookingLog", ITSConst.CBBool.Yes));
            IsFeedBack = Convert.ToBoolean(PublicExeSetting.GetExeSetting("IsFeedBack", ITSConst.CBBool.No));

            ES_ClearSeatsOnNewRoute = Convert.ToBoolean(PublicExeSetting.GetExeSetting("ES_ClearSeatsOnNewRoute", ITSConst.CBBool.Yes));

            OS_AskBranchUserForPhoneBooking = Convert.ToBoolean(PublicExeSetting.GetExeSetting("OS_AskBranchUserForPhoneBooking", ITSConst.CBBool.No));

            IsShowVersonRemarks = Convert.ToBoolean(PublicExeSetting.GetExeSetting("IsShowVersonRemarks", ITSConst.CBBool.No));
            // Set to an empty string and not read from the store, even though the
            // IsShowVersonRemarks switch just above is loaded.
            VR_VersonRemarks = string.Empty;

            CDH_AskGuestTypeID = Convert.ToBoolean(PublicExeSetting.GetExeSetting("CDH_AskGuestTypeID", ITSConst.CBBool.Yes));
            // These two CDH values are integers with defaults in ItsDefaultValue, so they work as
            // numeric options rather than on/off switches.
            CDH_CancelByOptionSetDefault = Convert.ToInt32(PublicExeSetting.GetExeSetting("CDH_CancelByOptionSetDefault", ITSConst.ItsDefaultValue.CDH_CancelByOptionSetDefault));
            CDH_AllowTotalFareChange = Convert.ToInt32(PublicExeSetting.GetExeSetting("CDH_AllowTotalFareChange", ITSConst.ItsDefaultValue.CDH_AllowTotalFareChange));

            // This is the last assignment in the constructor. Once it finishes, every field
            // declared below has its starting value.
            BM_IsOfflineAgentQR = Convert.ToBoolean(PublicExeSetting.GetExeSetting("BM_IsOfflineAgentQR", ITSConst.CBBool.No));
        }

        /// <summary>
        /// None of these fields has an initializer, so their only starting values are the ones the
        /// static constructor assigns. Because they are public and not readonly, any code can
        /// overwrite them at runtime, and the change is seen everywhere at once.
        /// </summary>
        public static int ThemeID;
        /// <summary>
        /// Typed as the BookingDate enum that the constructor casts to. A stored number that
        /// matches no named member is still accepted, so readers should not assume the value is one
        /// of the defined members.
        /// </summary>
        public static BookingDate DateSet;
        public static PrintReport PrintReport;
        public static int DefaultBookingType;
        public static bool DefaultToolTip;
        public static bool RoutePopUpNeed;
        public static bool PhoneValidationNeed;
        public static bool NetRateVisible;
        /// <summary>
        /// The only Color in the class. It always begins as Color.Green because nothing is read
        /// from the store for it.
        /// </summary>
        public static Color ChartStopBookingColor;
        public static bool SetFocusOnFare;
        public static bool ShowStopBookingRoute;
        public static bool ShowAvailability;
        public static int RM_AutoDeletePHHour;
        public static int RM_AutoDeletePHMins;
        public static int BM_AutoDeletePHHour;
        public static int BM_AutoDeletePHMins;
        public static int CM_AutoDeletePHHour;
        public static int CM_AutoDeletePHMins;
        public static bool HasPhoneAutoCancel;
        public static bool AllowChartSMS;
        public static bool CompanySMSActive;
        public static bool ShowRouteCode;
        public static bool ShowAgentCode;
        public static int MinutesForRoute;
        public static int BackDateDayShow;
        public static int AdvancedDateDayShow;
        public static bool PhoneRequired;
        public static bool FemaleSeatInBerth;
        public static bool IsMaleBesideFemale;
        public static bool CheckForLadiesRestriction;
        public static bool RightsForSetPendingAmount;
        public static bool IsRouteXFerOPEN;
        public static bool IsArrngementXFerOPEN;
        public static int RefreshChartMin;
        public static bool AllowAutoChartRefresh;
        public static int RefreshDataMins;
        public static bool IsRefreshDataActive;
        public static bool CanPrintCancelTicket;
        /// <summary>
        /// Begins as string.Empty; whatever format later assignments give it is not shown here.
        /// </summary>
        public static string KillBrowserList;
        public static int KillBrowserMIN;
        public static bool AutoAvailabilty;
        public static string VersionRemarks;

        public static string ADLABSURL;
        public static string ADLABSLINKNAME;
        public static bool ADLABSVISIBLE;
        /// <summary>
        /// Holds a number, not a bool, despite the "Is" prefix.
        /// </summary>
        public static int IsBlinkMF;


        /// <summary>
        /// Kept as an int so that options from ITSConst.SeatWiseFare fit without a conversion.
        /// </summary>
        public static int OS_IsSeatWiseFare;
        public static int OS_IsChangePassword;
        public static bool OS_AllowToAskBusSchedule;
        public static bool OS_AllowToShowScreenSaver;
        public static int OS_ScreenSaverMinute;
        public static int OS_IdleAllowToExit;
        public static bool OS_ModifyTicketFareChangeAlert;

        public static int CM_AutoDeletePhoneBookMinutes;
        public static int CM_AutoDeletePhoneBookHour;

        public static int RM_AutoDeletePhoneBookMinutes;
        public static int RM_AutoDeletePhoneBookHour;

        public static bool OS_IsFocusOnPickup;

        public static bool OS_AllowToAskAgentRefund;
        public static bool OS_AllowCouponCode;
        public static bool OS_AllowToShowPastBooking;
        public static bool OS_IsBranchBookingAsConfirm;
        public static bool OBRS_AllowCouponCode;
        public static bool OCBR_AllowReprint;

        public static bool OS_IsReturnPhoneBookBranchCityOnly;
        public static int OS_MaxCompanyCardBooking;
        public static bool OS_DisplayAllFareBox;
        public static bool ShowSeatDetailLongTime;

        public static bool OS_AllowToSetAmenities;
        public static bool OS_LastLocationByBusNo;
        public static bool OS_IsShowAgentPendingAmount;
        public static bool ISCountTableInBooked;
        public static bool OS_IsFirstYesAndPrint;
        public static bool OS_IsHideYesAndPrint;

        public static bool OS_PhoneBookingToRemotePayment;
        public static bool OS_AllowToShowPastPhoneBooking;

        public static bool BM_IsAskReprintReason;
        public static bool BM_IsAskModifyReason;
        public static bool BM_IsAskCancelReason;
        public static bool BM_IsAskNonReportedReason;
        public static bool BM_AskOTPOnPhoneBooking;

        public static int OS_MaxCouponCodeBooking;

        public static bool OS_AllowToFetchAllPaxDetail;

        public static bool OS_AgeRequired;

        public static bool ES_IsShowCalender;
        public static bool IsSetDefaultPageSize;

        /// <summary>
        /// Begins as null, unlike the string fields above, which begin as empty strings.
        /// </summary>
        public static string[] PhoneChara;

        public static bool ES_IsShowBusTypeFilter;
        public static bool ES_IsHTTPS;
        public static bool OS_PrintGSTInvoice;
        public static bool OS_ESendGSTInvoice;

        public static bool IsBookingLog;
        public static bool IsFeedBack;

        public static bool ES_ClearSeatsOnNewRoute;

        public static bool OS_AskBranchUserForPhoneBooking;

        public static bool IsShowVersonRemarks;
        /// <summary>
        /// Begins as string.Empty, not null, so length checks work without a null test.
        /// </summary>
        public static string VR_VersonRemarks;

        public static bool CDH_AskGuestTypeID;
        public static int CDH_CancelByOptionSetDefault;
        public static int CDH_AllowTotalFareChange;

        public static bool BM_IsOfflineAgentQR;
    }
}
