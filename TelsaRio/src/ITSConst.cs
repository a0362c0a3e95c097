/*
 * Holds compile-time defaults, grouped by setting into nested static classes, that stand in when
 * no stored value exists.
 */
namespace TelsaRio
{
    /// <summary>
    /// Defaults of the program's own settings (SyteVel): used when a setting is not stored.
    /// </summary>
    public static class ITSConst
    {
        public static class CBBool
        {
            public const bool Yes = true;
            public const bool No = false;
        }

        public static class BookingType
        {
            /// <summary>
            /// Taken from the enum, so it follows AppShared.BookingType.Confirm. Like every const
            /// here, the value is copied into calling code when that code compiles, so other
            /// assemblies see a change only after they are rebuilt.
            /// </summary>
            public const int FullBooking = (int)AppShared.BookingType.Confirm;
        }

        public static class SeatWiseFare
        {
            public const int No = 0;
            public const int YesCanChange = 1;
        }

        public static class ChangePassword
        {
            public const int No = 0;
            public const int YesForceful = 1;
        }

        public static class IsFocusOnPickup
        {
            public const bool Yes = true;
            public const bool No = false;
        }

        public static class ItsDefaultValue
        {
            /// <summary>
            /// Hour and minute defaults come in pairs: 2 and 0 make two hours, which is 120 minutes
            /// if combined.
            /// </summary>
            public const int RM_AutoDeletePHHour = 2;
            public const int RM_AutoDeletePHMins = 0;
            public const int CM_AutoDeletePHHour = 2;
            public const int CM_AutoDeletePHMins = 0;
            public const int RM_AutoDeletePhoneBookHour = 2;
            public const int RM_AutoDeletePhoneBookMinutes = 0;
            public const int CM_AutoDeletePhoneBookHour = 2;
            public const int CM_AutoDeletePhoneBookMinutes = 0;
            public const int MinutesForRoute = 30;
            public const int BackDateDayShow = 0;
            public const int AdvancedDateDayShow = 30;
            public const int RefreshChartMin = 5;
            public const int RefreshDataMins = 5;
            /// <summary>
            /// The only setting in this group that defaults to on.
            /// </summary>
            public const bool IsRefreshDataActive = true;
            public const int KillBrowserMIN = 0;
            public const int IsBlinkMF = 0;
            public const int OS_ScreenSaverMinute = 10;
            public const int OS_IdleAllowToExit = 0;
            public const int OS_MaxCompanyCardBooking = 1;
            public const int OS_MaxCouponCodeBooking = 1;
            public const bool BM_IsAskReprintReason = false;
            public const bool BM_IsAskModifyReason = false;
            public const bool BM_IsAskCancelReason = false;
            public const bool BM_IsAskNonReportedReason = false;
            public const int CDH_CancelByOptionSetDefault = 0;
            public const int CDH_AllowTotalFareChange = 0;
        }
    }
}
