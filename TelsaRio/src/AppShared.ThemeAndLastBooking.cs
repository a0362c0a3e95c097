/*
 * Declares shared enumerations for colour themes, time categories and transaction modes inside the
 * static partial AppShared class. It also defines LastBooking, a plain holder for route, seat,
 * date, time, PNR, bus type and amount values plus a transaction mode. The enums carry meaning
 * through their integer values, and many of those values are assigned implicitly by position, so
 * member order matters. LastBooking does no work of its own: each property reads or writes its
 * backing field directly. A new LastBooking starts with empty strings, a null phone number, a zero
 * type id and the None transaction mode.
 */
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using TelsaRio.Properties;

namespace TelsaRio
{
    public static partial class AppShared
    { 
        /// <summary>
        /// Values run explicitly from 1 to 18, ending at Purple. Each later member is one more than
        /// the member before it, so ThemeDefault is 19 and Almond is 52. Inserting or reordering a
        /// member from ThemeDefault onward shifts every value after it. No member has the value 0,
        /// so default(Theme) names no theme.
        /// </summary>
        public enum Theme
        {
            LightBlue = 1,       
            Black = 2,
            ITS_1 = 3,
            Nutmeg_Solid = 4,
            Light_sea_green = 5,
            Smalt_Blue = 6,
            Blaze_Orange = 7,
            Tea = 8,
            ITS_Special = 9,
            Grayish_Blue = 10,
            Green = 11, Blue = 12, Red = 13, Pink = 14, Grey = 15, Yellow = 16, Orange = 17, Purple = 18,
            ThemeDefault,
            ThemeHalloween,
            ThemePongal,
            ThemeNewYear,
            ThemeValientsDay,
            ThemeIndependenceDay,
            ThemeChristmas,
            ThemeIslam,
            ThemeBlue,
            ThemeSprit_Of_tn,
            ThemeMayday,
            OXYGEN_BLUE,
            BLACK_CURVE,
            VISTA_BLUE,
            AERO_PINK,
            VISTA_PINK,
            AERO_BLUE,
            MOSAIC,
            BLACKHOLE,
            DEBAIN_PINK,
            CURVE_BLUE,
            Atlas,
            Extreme,
            Professional,
            Default,
            Gold,
            Silver,
            ChampagneGold,
            RoseGold,
            RoyalGold,
            ConfidenceBlue,
            SliverTrio,
            Dark,
            Almond
        }

        /// <summary>
        /// None is 0, so an unset TimeCategory field or default(TimeCategory) reads as None.
        /// </summary>
        public enum TimeCategory
        {
            None = 0,
            ExtraTime = 1,
            AlternateTime = 2,
            DayWiseTime = 3
        }

        /// <summary>
        /// Insert to BusChartSms are fixed at 0 to 5. The rest continue by position:
        /// CompleteForceFullyBook is 6, Booking is 7, and so on up to FIND at 70. None is 4 rather
        /// than 0, so an unset value of this type is Insert, not None. NEW is given the explicit
        /// value of Insert, so the two compare equal and ToString on 0 may return either name.
        /// Because NEW is explicit and comes after FIND, it leaves FIND's value unchanged.
        /// </summary>
        public enum TransactionType
        {
            Insert = 0,
            Update = 1,
            Cancel = 2,
            Reprint = 3,
            None = 4,
            BusChartSms = 5,
            CompleteForceFullyBook,
            Booking,
            Quota,
            Modify,
            Reservation,
            NewBooking,
            Cancelled,
            DefaultMode,
            SELECT,
            TransSQL,
            Add,
            IsOnlineAgent,
            NonReported,
            CounterBooking,
            OnlineCounterBooking,
            Normal,
            Rebooking,
            OpenReservation,
            Bundles,
            SeatBooking,
            PNRAsPerSetting,
            PNROwnerEditMode,
            BookingModify,
            Book,
            MODIFYWITHFARE,
            CANCLEADDNEWBOOKING,
            TBackTap,
            BookingCode,
            CurrentTransActiveBooking,
            CurrentTransReport,
            AutoUpdate,
            Cancellation,
            opr_Body,
            NonCashCancellation,
            DepartureAirport,
            Voucher,
            WindowActiveBooking,
            BookingForOtherComany,
            BookingInOutForOtherComany,
            Decision,
            Banquet,
            VoucherBooking,
            MessageBooking,
            MyQuota,
            MyQuotaNormal,
            BookingOutForOtherComany,
            BookingNoneInOut,
            BookingInForOtherComany,
            Edit,
            Amendment,
            Seats,
            Lock,
            Complementry,
            CloseReservation,
            ModifyBooking,
            PNRMasterEditMode,
            Edit_Booking,
            Void,
            Modifying,
            OptionSelectBus,
            Reserve,
            Queue,
            CancelAgentQuotaTicket,
            BookingCancel,
            FIND,
            // the booking window's new-booking mode: its checks read it as 0 (ITSBooking.SaveBookingResult.cs:217 and :412)
            NEW = Insert
        }
    }

    public class LastBooking
    {
        /// <summary>
        /// The constructor sets this to None because the field's default of 0 would otherwise mean
        /// Insert.
        /// </summary>
        private AppShared.TransactionType _TranStatus;
        private int _BTypeID;
        /// <summary>
        /// This field has no initializer and the constructor never sets it, so it stays null until
        /// assigned, unlike the other string fields.
        /// </summary>
        private string _JM_PhoneNo;
        private string _MainRouteName = "";
        private string _SubRouteName = "";
        private string _SeatNames = "";
        private string _JDate = "";
        private string _JTime = "";
        private string _PNRNo = "";
        private string _BType = "";
        private string _PNRAmount = "";

        /// <summary>
        /// Reassigns the same values the field initializers already gave. _PNRNo keeps "" from its
        /// initializer, and _BTypeID stays 0.
        /// </summary>
        public LastBooking()
        {
            _PNRAmount = "";
            _MainRouteName = "";
            _SubRouteName = "";
            _SeatNames = "";
            _JTime = "";
            _JDate = "";
            _TranStatus = AppShared.TransactionType.None;
            _PNRAmount = "";
            _BType = "";
        }

        /// <summary>
        /// Like every property here, this passes values straight through without checks. A setter
        /// given null stores null, so empty strings are only guaranteed on a fresh instance.
        /// </summary>
        public string MainRouteName
        {
            get
            {
                return _MainRouteName;
            }
            set
            {
                _MainRouteName = value;
            }
        }

        public string SubRouteName
        {
            get
            {
                return _SubRouteName;
            }
            set
            {
                _SubRouteName = value;
            }
        }

        public string SeatNames
        {
            get
            {
                return _SeatNames;
            }
            set
            {
                _SeatNames = value;
            }
        }

        /// <summary>
        /// JDate and JTime are kept as text with no parsing or format check, so readers get
        /// whatever format the writers used.
        /// </summary>
        public string JDate
        {
            get
            {
                return _JDate;
            }
            set
            {
                _JDate = value;
            }
        }

        public string JTime
        {
            get
            {
                return _JTime;
            }
            set
            {
                _JTime = value;
            }
        }

        /// <summary>
        /// The getter returns None until a caller assigns a mode, because the constructor sets
        /// None.
        /// </summary>
        public AppShared.TransactionType TranStatus
        {
            get
            {
                return _TranStatus;
            }
            set
            {
                _TranStatus = value;
            }
        }

        public string PNRNo
        {
            get
            {
                return _PNRNo;
            }
            set
            {
                _PNRNo = value;
            }
        }

        public string BType
        {
            get
            {
                return _BType;
            }
            set
            {
                _BType = value;
            }
        }

        /// <summary>
        /// This numeric id is separate from the BType text, and nothing here keeps the two in step.
        /// </summary>
        public int BTypeID
        {
            get
            {
                return _BTypeID;
            }
            set
            {
                _BTypeID = value;
            }
        }

        /// <summary>
        /// The amount is stored as a string, so any arithmetic needs the caller to parse it first.
        /// </summary>
        public string PNRAmount
        {
            get
            {
                return _PNRAmount;
            }
            set
            {
                _PNRAmount = value;
            }
        }

        /// <summary>
        /// This can return null on an instance whose phone number was never set.
        /// </summary>
        public string JM_PhoneNo
        {
            get
            { 
                return _JM_PhoneNo; 
            }
            set
            {
                _JM_PhoneNo = value;
            }
        }
    }
}
