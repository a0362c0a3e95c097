/*
 * A mutable data holder with no logic of its own: it carries one booking's worth of values, such
 * as route and timing identifiers, six paired rate (double) and quantity (int) values, passenger
 * contact fields, payment fields, agent and branch fields, tax and charge amounts, two Windows
 * Forms panels, a list of PROP_SMS entries and nested PROP_ModifyData and PROP_SaveResp objects.
 * Callers fill it one property at a time and read the values back in any order, because each
 * property only reads or writes its own backing field. Construction gives every instance a fresh
 * Guid and copies the session company id. It also swaps several defaults for SQL-range minimum
 * values. The dispose methods force a garbage collection and leave the panels and nested objects
 * to whoever holds them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelsaRio.Class
{
    namespace Properties
    {
        /// <summary>
        /// Every property is a plain pass-through to one private field, with no validation, change
        /// notification or derived value. Whatever a caller assigns, including null, negative or
        /// out-of-range numbers, is returned unchanged. IDisposable is satisfied by two separate
        /// Dispose methods, and which one runs depends on the type of the reference used to call
        /// it.
        /// </summary>
        public class PROP_SaveTicket : IDisposable
        {
            /// <summary>
            /// Only Dispose(bool) sets this flag, and neither public Dispose path reads or sets it.
            /// It therefore stays false unless that protected overload is called.
            /// </summary>
            private bool disposedValue = false;
            #region "Variable"
            /// <summary>
            /// The field initializer gives each instance its own random Guid at construction, and
            /// the constructor leaves it alone. Two instances therefore differ unless a caller
            /// copies one into the other through UniqueID.
            /// </summary>
            private Guid _UniqueID = Guid.NewGuid();
            private int _JM_PNRNO;
            private DateTime _JM_JourneyStartDate;
            /// <summary>
            /// String fields given "" here start non-null, so members such as Length can be read
            /// without a null check. String fields declared with no initializer further down start
            /// as null: _OnlineWalletOrderNo, _GST_RegNo, _GST_RegName, _JM_SpecialRemarks and
            /// _GTB_GuestID.
            /// </summary>
            private string _JM_JourneyStartTime = "";
            private string _JM_JourneyCityTime = "";
            private int _CM_CompanyID;
            /// <summary>
            /// This is copied from AppShared.Company_Id_Session when the instance is created,
            /// because field initializers run before the constructor body. Being an int snapshot,
            /// it does not follow later changes to the session value. A caller who needs a
            /// different value must set CM_CompanyID_BookBy explicitly.
            /// </summary>
            private int _CM_CompanyID_BookBy = AppShared.Company_Id_Session;
            /// <summary>
            /// This field is declared object rather than DateTime, so it can hold a boxed DateTime,
            /// a boxed SqlDateTime, null or anything else a caller assigns. The DateTime.MinValue
            /// given here is overwritten by the constructor, so on a fresh instance the field holds
            /// a SqlDateTime.
            /// </summary>
            private object _JM_JourneyEndDate = DateTime.MinValue;
            private string _JM_JourneyEndTime = "";
            /// <summary>
            /// This field has the same shape as _JM_JourneyEndDate: it is typed object and the
            /// constructor replaces this initial value with SqlDateTime.MinValue.
            /// </summary>
            private object _JM_ReportingDate = DateTime.MinValue;
            private string _JM_ReportingTime = "";
            private int _MainArragementID;
            private int _RTM_FromCityID;
            private int _RTM_ToCityID;
            private int _RM_RouteID;
            private int _RT_RouteTimeID;
            private int _RT_RouteFrequency;
            private int _PM_PickupID;
            private int _DM_DropID;
            /// <summary>
            /// Enum fields without an initializer hold their type's zero value, which need not be a
            /// named member of AppShared.BookingType.
            /// </summary>
            private AppShared.BookingType _BTM_BookingTypeID;
            private string _BTM_BookingTypeName = "";
            private int _BM_BranchID;
            private bool _IsBranchPrepaid;
            private bool _IsBookingTypePrepaid;
            private int _UM_UserID;
            private int _JM_TicketStatus;
            private int _JM_JourneyStatus;
            private int _PM_PaymentMode;
            /// <summary>
            /// Amount fields in this class are double, so decimal fractions are approximate: 0.1 +
            /// 0.2 evaluates to 0.30000000000000004. Nothing here rounds or compares them, so any
            /// rounding or tolerance has to be applied by the code that uses them.
            /// </summary>
            private double _JM_PayableAmount;
            private double _JM_OriginalTotalPayable;
            private int _JM_TotalPassengers;
            /// <summary>
            /// The six rate fields pair by name with the six quantity fields below. The class only
            /// stores them and computes no product or total from them.
            /// </summary>
            private double _RM_ACSeatRate;
            private double _RM_ACSleeperRate;
            private double _RM_ACSlumberRate;
            private double _RM_NonACSeatRate;
            private double _RM_NonACSleeperRate;
            private double _RM_NonAcSlumberRate;
            /// <summary>
            /// Quantities are plain ints with no lower bound, so a negative count is stored as
            /// given. JM_TotalPassengers is not recomputed when these change.
            /// </summary>
            private int _RM_ACSeatQuantity;
            private int _RM_ACSleeperQuantity;
            private int _RM_ACSlumberQuantity;
            private int _RM_NonACSeatQuantity;
            private int _RM_NonACSleeperQuantity;
            private int _RM_NonACSlumberQuantity;
            private string _JM_PassengerName = "";
            private string _JM_Phone1 = "";
            private string _JM_Phone2 = "";
            private string _JM_EmailID = "";
            private string _JM_Remarks = "";
            private string _PH_CardHolderName = "";
            private string _PH_CardID = "";
            private int _PH_CardProvidorID;
            private int _PH_TransStatus;
            private string _PH_IPAddress = "";
            private double _PH_Amount;
            private object _PH_DateTime = DateTime.MinValue;
            private int _GTM_GuestTypeID;
            private int _ABI_AgentCityID;
            private string _ABI_AgentCity = "";
            private int _AM_AgentID;
            private string _AM_AgentName = "";
            private string _ABI_TicketNo = "";
            /// <summary>
            /// Unlike the double rate fields above, this is held as an int. An explicit cast from
            /// double truncates toward zero, so a rate of 249.9 becomes 249.
            /// </summary>
            private int _ABI_NetRate;
            private int _ABI_TotalSeat;
            private string _Parameters = "";
            private int _BBI_BM_BranchID;
            private string _BBI_BM_Branch = "";
            private string _BBI_TicketNo = "";
            private int _BBI_UM_UserID;
            private string _BBI_UM_User = "";
            private int _JM_ModifyBy;
            private string _JM_PhoneTime = "";
            private string _RouteNameDisplay = "";
            private int _BookingStatus;
            private int _MultiBook;
            private int _ReturnChecked;
            /// <summary>
            /// The array has 50 slots, each null rather than "" until set, and the constructor
            /// replaces it with another new string[50]. Writing index 50 or above throws
            /// IndexOutOfRangeException, but the setter accepts an array of any length.
            /// </summary>
            private string[] _PassengerPhoneAry = new string[50];
            private string _FromCityName = "";
            private string _ToCityName = "";
            /// <summary>
            /// Casting 0 yields the enum's zero value whether or not AppShared.TransactionType
            /// names such a member. The constructor assigns the same value again.
            /// </summary>
            private AppShared.TransactionType _TranType = (AppShared.TransactionType)0;
            private string _BookingTypeName = "";
            private string _JM_SeatList = "";
            private string _SubRouteName = "";
            private int _SavePrintTicket;
            /// <summary>
            /// Each of these two initializers creates a Panel, and the constructor then creates a
            /// second Panel for each field, so the getters hand out the constructor's instances.
            /// These are live Windows Forms controls. Neither Dispose method in this class touches
            /// them, so whoever parents or disposes them owns them.
            /// </summary>
            private System.Windows.Forms.Panel _Pnl_Seats = new Panel();
            private System.Windows.Forms.Panel _Pnl_Seats_Multi = new Panel();
            /// <summary>
            /// The array has twenty slots, all null at start, and the constructor replaces it with
            /// a fresh string[20]. Like the phone array, it is shared by reference through its
            /// property.
            /// </summary>
            private string[] _PrevControlValue = new string[20];
            private bool _PrintStatus;
            /// <summary>
            /// Like _TranType, this starts as the zero value of AppShared.AgentType, and the
            /// constructor does not change it.
            /// </summary>
            private AppShared.AgentType _CAM_IsOnline = (AppShared.AgentType)0;
            private string _PM_PickUpTime = "";
            private double _PendingAmount;
            private double _RecievedAmount = 0;
            /// <summary>
            /// Hour and minute are stored separately as ints with no range check, so values like 25
            /// or 70 are kept as given. Nothing in this class combines them into a time.
            /// </summary>
            private int _PhoneCancelHour = 0;
            private int _PhoneCancelMin = 0;
            /// <summary>
            /// The nested objects are created per instance, so mModifyData, mSMSData and SaveResp
            /// return non-null values until a caller assigns null. Each instance has its own list,
            /// so adding an entry to one ticket's mSMSData does not affect another instance.
            /// </summary>
            private PROP_ModifyData _mModifyData = new PROP_ModifyData();
            private List<PROP_SMS> _mSMSData = new List<PROP_SMS>();
            private PROP_SaveResp _mSaveResp = new PROP_SaveResp();
            /// <summary>
            /// The tax amount and its rounded-up counterpart are independent doubles. Setting one
            /// does not derive or update the other.
            /// </summary>
            private double _ServiceTaxAmt;
            private double _ServiceTaxRoundUpAmt;
            private string _Amenities = "";
            private int _AmenitiesStatus;
            private string _OnlineWalletOrderNo;
            private double _JM_TDRCharge;
            private double _JM_DisplayPayable;
            private int _JM_IsMagicBoxCharge;
            private int _Modify_RemarkID;
            private int _GST_StateID;
            private string _GST_RegNo;
            private string _GST_RegName;
            /// <summary>
            /// SqlInt32.MinValue.Value is -2147483648, the same as int.MinValue, and
            /// Convert.ToInt32 on an int returns it unchanged. A value left untouched therefore
            /// stays distinct from 0, 1 or any other value a caller sets.
            /// </summary>
            private int _IsAutoInsertQuota = Convert.ToInt32(System.Data.SqlTypes.SqlInt32.MinValue.Value);
            /// <summary>
            /// new DateTime() equals DateTime.MinValue. Unlike the object-typed dates, this is a
            /// plain DateTime and the constructor does not change it.
            /// </summary>
            private DateTime _QuotaEndDate = new DateTime();
            private int _PastBookingCount;
            /// <summary>
            /// Like _QuotaEndDate, this starts at DateTime.MinValue. That value is earlier than
            /// SqlDateTime.MinValue, so it lies outside SQL Server's datetime range until a caller
            /// sets it.
            /// </summary>
            private DateTime _JM_BirthDate = new DateTime();
            private bool _OS_AllowModifyCharge;
            /// <summary>
            /// These explicit 0.0 initializers equal the double default, so the three charge fields
            /// start at zero exactly as the uninitialized doubles above do.
            /// </summary>
            private double _JM_BranchModifyCharges = 0.0;
            private double _JM_Discount = 0.0;
            private double _JM_InsuranceCharges = 0.0;
            private int _PSI_IsSameDay;
            private string _JM_SpecialRemarks;
            private int _JM_ISQRCode;
            private int _JM_IsValidationForQRCodeBooking;
            /// <summary>
            /// The explicit 0 equals the int default.
            /// </summary>
            private int _PH_BookingOTP = 0;
            private string _GTB_GuestID;
            private int _RT_ISIncludeTax;
            #endregion
            #region "Constructor"
            /// <summary>
            /// The constructor runs after all field initializers, so most assignments here repeat
            /// values already in place. Only these differ: _PSI_IsSameDay becomes int.MinValue
            /// instead of 0, and the three object-typed dates become a boxed SqlDateTime.MinValue
            /// instead of DateTime.MinValue. The two string arrays and the two panels are also
            /// replaced with new instances. Every other field keeps its initializer or default
            /// value.
            /// </summary>
            public PROP_SaveTicket()
            {
                // This starts at -2147483648 rather than the 0 it would otherwise hold, matching
                // the initial value of _IsAutoInsertQuota.
                _PSI_IsSameDay = Convert.ToInt32(System.Data.SqlTypes.SqlInt32.MinValue.Value);
                _Parameters = "";
                _BookingTypeName = "";
                _PH_CardHolderName = "";
                _PH_CardID = "";
                // SqlDateTime.MinValue is the earliest value SQL Server's datetime type accepts
                // and is later than DateTime.MinValue. It is stored boxed as SqlDateTime, not
                // DateTime, so a direct (DateTime) unbox of PH_DateTime on a fresh instance throws
                // InvalidCastException. The explicit conversion applies only when the value is
                // typed as SqlDateTime.
                _PH_DateTime = System.Data.SqlTypes.SqlDateTime.MinValue;
                _JM_PhoneTime = "";
                _JM_JourneyStartTime = "";
                _JM_ReportingTime = "";
                _JM_EmailID = "";
                _JM_Remarks = "";
                _JM_SeatList = "";
                _ABI_AgentCity = "";
                _AM_AgentName = "";
                _ABI_TicketNo = "";
                _ReturnChecked = 0;
                // This replaces the array from the field initializer with another new string[50],
                // so the instance starts with 50 null entries.
                _PassengerPhoneAry = new string[50];
                _JM_PassengerName = "";
                _JM_Phone1 = "";
                _JM_Phone2 = "";
                _RouteNameDisplay = "";
                _BBI_BM_Branch = "";
                _BBI_TicketNo = "";
                _JM_JourneyEndTime = "";
                _JM_ReportingTime = "";
                // This gets the same SqlDateTime.MinValue replacement as _PH_DateTime, with the
                // same unboxing consequence for JM_JourneyEndDate and, on the next line,
                // JM_ReportingDate.
                _JM_JourneyEndDate = System.Data.SqlTypes.SqlDateTime.MinValue;
                _JM_ReportingDate = System.Data.SqlTypes.SqlDateTime.MinValue;
                _PH_CardHolderName = "";
                _PH_CardID = "";
                _PH_IPAddress = "";
                _FromCityName = "";
                _ToCityName = "";
                _TranType = (AppShared.TransactionType)0;
                _BookingTypeName = "";
                _JM_SeatList = "";
                _SubRouteName = "";
                // This is a fresh twenty-slot array replacing the initializer's array; all of its
                // entries are null.
                _PrevControlValue = new string[20];
                // New panels replace those created by the field initializers, which this instance
                // no longer references afterwards.
                _Pnl_Seats = new Panel();
                _Pnl_Seats_Multi = new Panel();
                _PM_PickUpTime = "";


                _Amenities = "";
            }
            #endregion
            #region "Private Function"

            /// <summary>
            /// Every call sets disposedValue to true, and nothing else happens whether disposing is
            /// true or false. It is virtual, so a derived class can extend it, but neither Dispose
            /// method below calls it.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!disposedValue)
                {
                }
                disposedValue = true;
            }
            #endregion
            #region "Dispose"
            /// <summary>
            /// This public Dispose runs when called through a PROP_SaveTicket-typed reference. It
            /// forces a full garbage collection and then asks the runtime not to finalize this
            /// instance. It does not call Dispose(bool), so disposedValue stays false. Because
            /// IDisposable.Dispose is implemented explicitly further down, a using block or a call
            /// through an IDisposable reference runs that other method instead.
            /// </summary>
            public void Dispose()
            {
                // GC.Collect with no arguments forces a blocking collection of all generations, so
                // each call to this method pauses the caller for a full collection.
                GC.Collect();
                // This takes the instance off the finalization queue, which matters only if this
                // type or a derived type has a finalizer; this class declares none.
                GC.SuppressFinalize(this);
            }
            #endregion
            #region "Properties"
            /// <summary>
            /// The setter lets a caller replace the per-instance Guid, and nothing checks it for
            /// duplicates across instances.
            /// </summary>
            public Guid UniqueID
            {
                get
                {
                    return _UniqueID;
                }
                set
                {
                    _UniqueID = value;
                }
            }
            public int JM_PNRNO
            {
                get
                {
                    return _JM_PNRNO;
                }
                set
                {
                    _JM_PNRNO = value;
                }
            }
            /// <summary>
            /// This is a plain DateTime with no initializer, so it reads DateTime.MinValue until
            /// set, unlike the object-typed end and reporting dates.
            /// </summary>
            public DateTime JM_JourneyStartDate
            {
                get
                {
                    return _JM_JourneyStartDate;
                }
                set
                {
                    _JM_JourneyStartDate = value;
                }
            }
            public string JM_JourneyStartTime
            {
                get
                {
                    return _JM_JourneyStartTime;
                }
                set
                {
                    _JM_JourneyStartTime = value;
                }
            }
            public string JM_JourneyCityTime
            {
                get
                {
                    return _JM_JourneyCityTime;
                }
                set
                {
                    _JM_JourneyCityTime = value;
                }
            }
            public int CM_CompanyID
            {
                get
                {
                    return _CM_CompanyID;
                }
                set
                {
                    _CM_CompanyID = value;
                }
            }
            /// <summary>
            /// This starts as the session company id captured at construction, whereas CM_CompanyID
            /// starts at 0.
            /// </summary>
            public int CM_CompanyID_BookBy
            {
                get
                {
                    return _CM_CompanyID_BookBy;
                }
                set
                {
                    _CM_CompanyID_BookBy = value;
                }
            }
            /// <summary>
            /// The getter returns whatever object was last stored: a boxed SqlDateTime on a fresh
            /// instance, or possibly a DateTime or null after a setter call. Callers should test
            /// the runtime type before casting.
            /// </summary>
            public object JM_JourneyEndDate
            {
                get
                {
                    return _JM_JourneyEndDate;
                }
                set
                {
                    _JM_JourneyEndDate = value;
                }
            }
            public string JM_JourneyEndTime
            {
                get
                {
                    return _JM_JourneyEndTime;
                }
                set
                {
                    _JM_JourneyEndTime = value;
                }
            }
            /// <summary>
            /// This is typed object like JM_JourneyEndDate and starts as a boxed SqlDateTime, so
            /// the same runtime-type check applies before casting.
            /// </summary>
            public object JM_ReportingDate
            {
                get
                {
                    return _JM_ReportingDate;
                }
                set
                {
                    _JM_ReportingDate = value;
                }
            }
            public string JM_ReportingTime
            {
                get
                {
                    return _JM_ReportingTime;
                }
                set
                {
                    _JM_ReportingTime = value;
                }
            }
            public int MainArragementID
            {
                get
                {
                    return _MainArragementID;
                }
                set
                {
                    _MainArragementID = value;
                }
            }
            public int RTM_FromCityID
            {
                get
                {
                    return _RTM_FromCityID;
                }
                set
                {
                    _RTM_FromCityID = value;
                }
            }
            public int RTM_ToCityID
            {
                get
                {
                    return _RTM_ToCityID;
                }
                set
                {
                    _RTM_ToCityID = value;
                }
            }
            public int RM_RouteID
            {
                get
                {
                    return _RM_RouteID;
                }
                set
                {
                    _RM_RouteID = value;
                }
            }
            public int RT_RouteTimeID
            {
                get
                {
                    return _RT_RouteTimeID;
                }
                set
                {
                    _RT_RouteTimeID = value;
                }
            }
            public int RT_RouteFrequency
            {
                get
                {
                    return _RT_RouteFrequency;
                }
                set
                {
                    _RT_RouteFrequency = value;
                }
            }
            public int PM_PickupID
            {
                get
                {
                    return _PM_PickupID;
                }
                set
                {
                    _PM_PickupID = value;
                }
            }
            public int DM_DropID
            {
                get
                {
                    return _DM_DropID;
                }
                set
                {
                    _DM_DropID = value;
                }
            }
            /// <summary>
            /// This holds the enum's zero value on a fresh instance, since neither an initializer
            /// nor the constructor sets it.
            /// </summary>
            public AppShared.BookingType BTM_BookingTypeID
            {
                get
                {
                    return _BTM_BookingTypeID;
                }
                set
                {
                    _BTM_BookingTypeID = value;
                }
            }
            public string BTM_BookingTypeName
            {
                get
                {
                    return _BTM_BookingTypeName;
                }
                set
                {
                    _BTM_BookingTypeName = value;
                }
            }
            public int BM_BranchID
            {
                get
                {
                    return _BM_BranchID;
                }
                set
                {
                    _BM_BranchID = value;
                }
            }
            public bool IsBranchPrepaid
            {
                get
                {
                    return _IsBranchPrepaid;
                }
                set
                {
                    _IsBranchPrepaid = value;
                }
            }
            public bool IsBookingTypePrepaid
            {
                get
                {
                    return _IsBookingTypePrepaid;
                }
                set
                {
                    _IsBookingTypePrepaid = value;
                }
            }
            public int UM_UserID
            {
                get
                {
                    return _UM_UserID;
                }
                set
                {
                    _UM_UserID = value;
                }
            }
            public int JM_TicketStatus
            {
                get
                {
                    return _JM_TicketStatus;
                }
                set
                {
                    _JM_TicketStatus = value;
                }
            }
            public int JM_JourneyStatus
            {
                get
                {
                    return _JM_JourneyStatus;
                }
                set
                {
                    _JM_JourneyStatus = value;
                }
            }
            public int PM_PaymentMode
            {
                get
                {
                    return _PM_PaymentMode;
                }
                set
                {
                    _PM_PaymentMode = value;
                }
            }
            /// <summary>
            /// This is stored independently of JM_OriginalTotalPayable and JM_DisplayPayable.
            /// Assigning one leaves the others as they were.
            /// </summary>
            public double JM_PayableAmount
            {
                get
                {
                    return _JM_PayableAmount;
                }
                set
                {
                    _JM_PayableAmount = value;
                }
            }
            public double JM_OriginalTotalPayable
            {
                get
                {
                    return _JM_OriginalTotalPayable;
                }
                set
                {
                    _JM_OriginalTotalPayable = value;
                }
            }
            public int JM_TotalPassengers
            {
                get
                {
                    return _JM_TotalPassengers;
                }
                set
                {
                    _JM_TotalPassengers = value;
                }
            }
            /// <summary>
            /// The rate properties accept any double, including negatives, NaN or infinity, without
            /// a check.
            /// </summary>
            public double RM_ACSeatRate
            {
                get
                {
                    return _RM_ACSeatRate;
                }
                set
                {
                    _RM_ACSeatRate = value;
                }
            }
            public double RM_ACSleeperRate
            {
                get
                {
                    return _RM_ACSleeperRate;
                }
                set
                {
                    _RM_ACSleeperRate = value;
                }
            }
            public double RM_ACSlumberRate
            {
                get
                {
                    return _RM_ACSlumberRate;
                }
                set
                {
                    _RM_ACSlumberRate = value;
                }
            }
            public double RM_NonACSeatRate
            {
                get
                {
                    return _RM_NonACSeatRate;
                }
                set
                {
                    _RM_NonACSeatRate = value;
                }
            }
            public double RM_NonACSleeperRate
            {
                get
                {
                    return _RM_NonACSleeperRate;
                }
                set
                {
                    _RM_NonACSleeperRate = value;
                }
            }
            public double RM_NonAcSlumberRate
            {
                get
                {
                    return _RM_NonAcSlumberRate;
                }
                set
                {
                    _RM_NonAcSlumberRate = value;
                }
            }
            /// <summary>
            /// The quantity setters store their value as given and update no total.
            /// </summary>
            public int RM_ACSeatQuantity
            {
                get
                {
                    return _RM_ACSeatQuantity;
                }
                set
                {
                    _RM_ACSeatQuantity = value;
                }
            }
            public int RM_ACSleeperQuantity
            {
                get
                {
                    return _RM_ACSleeperQuantity;
                }
                set
                {
                    _RM_ACSleeperQuantity = value;
                }
            }
            public int RM_ACSlumberQuantity
            {
                get
                {
                    return _RM_ACSlumberQuantity;
                }
                set
                {
                    _RM_ACSlumberQuantity = value;
                }
            }
            public int RM_NonACSeatQuantity
            {
                get
                {
                    return _RM_NonACSeatQuantity;
                }
                set
                {
                    _RM_NonACSeatQuantity = value;
                }
            }
            public int RM_NonACSleeperQuantity
            {
                get
                {
                    return _RM_NonACSleeperQuantity;
                }
                set
                {
                    _RM_NonACSleeperQuantity = value;
                }
            }
            public int RM_NonACSlumberQuantity
            {
                get
                {
                    return _RM_NonACSlumberQuantity;
                }
                set
                {
                    _RM_NonACSlumberQuantity = value;
                }
            }
            /// <summary>
            /// String setters store null as given, so a property that starts as "" can later return
            /// null.
            /// </summary>
            public string JM_PassengerName
            {
                get
                {
                    return _JM_PassengerName;
                }
                set
                {
                    _JM_PassengerName = value;
                }
            }
            public string JM_Phone1
            {
                get
                {
                    return _JM_Phone1;
                }
                set
                {
                    _JM_Phone1 = value;
                }
            }
            public string JM_Phone2
            {
                get
                {
                    return _JM_Phone2;
                }
                set
                {
                    _JM_Phone2 = value;
                }
            }
            public string JM_EmailID
            {
                get
                {
                    return _JM_EmailID;
                }
                set
                {
                    _JM_EmailID = value;
                }
            }
            public string JM_Remarks
            {
                get
                {
                    return _JM_Remarks;
                }
                set
                {
                    _JM_Remarks = value;
                }
            }
            public string PH_CardHolderName
            {
                get
                {
                    return _PH_CardHolderName;
                }
                set
                {
                    _PH_CardHolderName = value;
                }
            }
            public string PH_CardID
            {
                get
                {
                    return _PH_CardID;
                }
                set
                {
                    _PH_CardID = value;
                }
            }
            public int PH_CardProvidorID
            {
                get
                {
                    return _PH_CardProvidorID;
                }
                set
                {
                    _PH_CardProvidorID = value;
                }
            }
            public int PH_TransStatus
            {
                get
                {
                    return _PH_TransStatus;
                }
                set
                {
                    _PH_TransStatus = value;
                }
            }
            public string PH_IPAddress
            {
                get
                {
                    return _PH_IPAddress;
                }
                set
                {
                    _PH_IPAddress = value;
                }
            }
            public double PH_Amount
            {
                get
                {
                    return _PH_Amount;
                }
                set
                {
                    _PH_Amount = value;
                }
            }
            /// <summary>
            /// Like the other object-typed dates, this starts as a boxed SqlDateTime, so cast only
            /// after checking its runtime type.
            /// </summary>
            public object PH_DateTime
            {
                get
                {
                    return _PH_DateTime;
                }
                set
                {
                    _PH_DateTime = value;
                }
            }
            public int GTM_GuestTypeID
            {
                get
                {
                    return _GTM_GuestTypeID;
                }
                set
                {
                    _GTM_GuestTypeID = value;
                }
            }
            public int ABI_AgentCityID
            {
                get
                {
                    return _ABI_AgentCityID;
                }
                set
                {
                    _ABI_AgentCityID = value;
                }
            }
            public string ABI_AgentCity
            {
                get
                {
                    return _ABI_AgentCity;
                }
                set
                {
                    _ABI_AgentCity = value;
                }
            }
            public int AM_AgentID
            {
                get
                {
                    return _AM_AgentID;
                }
                set
                {
                    _AM_AgentID = value;
                }
            }
            public string AM_AgentName
            {
                get
                {
                    return _AM_AgentName;
                }
                set
                {
                    _AM_AgentName = value;
                }
            }
            public string ABI_TicketNo
            {
                get
                {
                    return _ABI_TicketNo;
                }
                set
                {
                    _ABI_TicketNo = value;
                }
            }
            /// <summary>
            /// Only whole numbers fit here; see the truncation note on the field.
            /// </summary>
            public int ABI_NetRate
            {
                get
                {
                    return _ABI_NetRate;
                }
                set
                {
                    _ABI_NetRate = value;
                }
            }
            public int ABI_TotalSeat
            {
                get
                {
                    return _ABI_TotalSeat;
                }
                set
                {
                    _ABI_TotalSeat = value;
                }
            }
            public string Parameters
            {
                get
                {
                    return _Parameters;
                }
                set
                {
                    _Parameters = value;
                }
            }
            public int BBI_BM_BranchID
            {
                get
                {
                    return _BBI_BM_BranchID;
                }
                set
                {
                    _BBI_BM_BranchID = value;
                }
            }
            public string BBI_BM_Branch
            {
                get
                {
                    return _BBI_BM_Branch;
                }
                set
                {
                    _BBI_BM_Branch = value;
                }
            }
            public string BBI_TicketNo
            {
                get
                {
                    return _BBI_TicketNo;
                }
                set
                {
                    _BBI_TicketNo = value;
                }
            }
            public int BBI_UM_UserID
            {
                get
                {
                    return _BBI_UM_UserID;
                }
                set
                {
                    _BBI_UM_UserID = value;
                }
            }
            public string BBI_UM_User
            {
                get
                {
                    return _BBI_UM_User;
                }
                set
                {
                    _BBI_UM_User = value;
                }
            }
            public int JM_ModifyBy
            {
                get
                {
                    return _JM_ModifyBy;
                }
                set
                {
                    _JM_ModifyBy = value;
                }
            }
            public string JM_PhoneTime
            {
                get
                {
                    return _JM_PhoneTime;
                }
                set
                {
                    _JM_PhoneTime = value;
                }
            }
            public int BookingStatus
            {
                get
                {
                    return _BookingStatus;
                }
                set
                {
                    _BookingStatus = value;
                }
            }
            public int MultiBook
            {
                get
                {
                    return _MultiBook;
                }
                set
                {
                    _MultiBook = value;
                }
            }
            public int ReturnChecked
            {
                get
                {
                    return _ReturnChecked;
                }
                set
                {
                    _ReturnChecked = value;
                }
            }
            /// <summary>
            /// The getter returns the array this object holds, not a copy, so writing
            /// PassengerPhoneAry[i] changes this instance's data. The setter stores the caller's
            /// array by reference, so later edits made through that array show up here too.
            /// </summary>
            public string[] PassengerPhoneAry
            {
                get
                {
                    return _PassengerPhoneAry;
                }
                set
                {
                    _PassengerPhoneAry = value;
                }
            }
            public string RouteNameDisplay
            {
                get
                {
                    return _RouteNameDisplay;
                }
                set
                {
                    _RouteNameDisplay = value;
                }
            }
            public string FromCityName
            {
                get
                {
                    return _FromCityName;
                }
                set
                {
                    _FromCityName = value;
                }
            }
            public string ToCityName
            {
                get
                {
                    return _ToCityName;
                }
                set
                {
                    _ToCityName = value;
                }
            }
            /// <summary>
            /// This starts as the zero value of AppShared.TransactionType and accepts any
            /// int-backed value, named or not.
            /// </summary>
            public AppShared.TransactionType TranType
            {
                get
                {
                    return _TranType;
                }
                set
                {
                    _TranType = value;
                }
            }
            public string BookingTypeName
            {
                get
                {
                    return _BookingTypeName;
                }
                set
                {
                    _BookingTypeName = value;
                }
            }
            public string JM_SeatList
            {
                get
                {
                    return _JM_SeatList;
                }
                set
                {
                    _JM_SeatList = value;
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
            public int SavePrintTicket
            {
                get
                {
                    return _SavePrintTicket;
                }
                set
                {
                    _SavePrintTicket = value;
                }
            }
            /// <summary>
            /// The getter returns the live Panel. Two instances given the same Panel through the
            /// setter share it, and a Windows Forms control has only one parent at a time.
            /// </summary>
            public Panel Pnl_Seats
            {
                get
                {
                    return _Pnl_Seats;
                }
                set
                {
                    _Pnl_Seats = value;
                }
            }
            public Panel Pnl_Seats_Multi
            {
                get
                {
                    return _Pnl_Seats_Multi;
                }
                set
                {
                    _Pnl_Seats_Multi = value;
                }
            }
            /// <summary>
            /// The array is shared by reference both ways, as with PassengerPhoneAry, and starts
            /// with twenty null entries.
            /// </summary>
            public string[] PrevControlValue
            {
                get
                {
                    return _PrevControlValue;
                }
                set
                {
                    _PrevControlValue = value;
                }
            }
            /// <summary>
            /// This reads false until a caller sets it; nothing in this class changes it.
            /// </summary>
            public bool PrintStatus
            {
                get
                {
                    return _PrintStatus;
                }
                set
                {
                    _PrintStatus = value;
                }
            }
            public AppShared.AgentType CAM_IsOnline
            {
                get
                {
                    return _CAM_IsOnline;
                }
                set
                {
                    _CAM_IsOnline = value;
                }
            }
            public string PM_PickUpTime
            {
                get
                {
                    return _PM_PickUpTime;
                }
                set
                {
                    _PM_PickUpTime = value;
                }
            }
            /// <summary>
            /// PendingAmount is not recalculated from RecievedAmount or JM_PayableAmount. If they
            /// must stay consistent, the caller has to set each one.
            /// </summary>
            public double PendingAmount
            {
                get
                {
                    return _PendingAmount;
                }
                set
                {
                    _PendingAmount = value;
                }
            }
            public double RecievedAmount
            {
                get
                {
                    return _RecievedAmount;
                }
                set
                {
                    _RecievedAmount = value;
                }
            }
            /// <summary>
            /// See the field note: no range check is applied to hour or minute.
            /// </summary>
            public int PhoneCancelHour
            {
                get
                {
                    return _PhoneCancelHour;
                }
                set
                {
                    _PhoneCancelHour = value;
                }
            }
            public int PhoneCancelMin
            {
                get
                {
                    return _PhoneCancelMin;
                }
                set
                {
                    _PhoneCancelMin = value;
                }
            }

            public PROP_ModifyData mModifyData
            {
                get
                {
                    return _mModifyData;
                }
                set
                {
                    _mModifyData = value;
                }
            }
            /// <summary>
            /// The list is handed out by reference, so Add or Clear on the returned list changes
            /// this instance. Assigning null through the setter makes later reads return null.
            /// </summary>
            public List<PROP_SMS> mSMSData
            {
                get
                {
                    return _mSMSData;
                }
                set
                {
                    _mSMSData = value;
                }
            }
            /// <summary>
            /// The public name SaveResp maps to the field _mSaveResp, which starts as a new
            /// PROP_SaveResp for each instance.
            /// </summary>
            public PROP_SaveResp SaveResp
            {
                get
                {
                    return _mSaveResp;
                }
                set
                {
                    _mSaveResp = value;
                }
            }

            /// <summary>
            /// This explicit interface implementation is what a using statement or an
            /// IDisposable-typed call runs. It only forces a garbage collection. Unlike the public
            /// Dispose, it does not suppress finalization, and neither method sets disposedValue.
            /// </summary>
            void IDisposable.Dispose()
            {
                GC.Collect();
            }

            public double ServiceTaxAmt
            {
                get
                {
                    return _ServiceTaxAmt;
                }
                set
                {
                    _ServiceTaxAmt = value;
                }
            }
            /// <summary>
            /// This value is stored separately from ServiceTaxAmt; no rounding of that amount
            /// happens here.
            /// </summary>
            public double ServiceTaxRoundUpAmt
            {
                get
                {
                    return _ServiceTaxRoundUpAmt;
                }
                set
                {
                    _ServiceTaxRoundUpAmt = value;
                }
            }
            public string Amenities
            {
                get
                {
                    return _Amenities;
                }
                set
                {
                    _Amenities = value;
                }
            }
            public int AmenitiesStatus
            {
                get
                {
                    return _AmenitiesStatus;
                }
                set
                {
                    _AmenitiesStatus = value;
                }
            }
            /// <summary>
            /// This reads null on a fresh instance because the field has no initializer.
            /// </summary>
            public string OnlineWalletOrderNo
            {
                get
                {
                    return _OnlineWalletOrderNo;
                }
                set
                {
                    _OnlineWalletOrderNo = value;
                }
            }
            public double JM_TDRCharge
            {
                get
                {
                    return _JM_TDRCharge;
                }
                set
                {
                    _JM_TDRCharge = value;
                }
            }
            public double JM_DisplayPayable
            {
                get
                {
                    return _JM_DisplayPayable;
                }
                set
                {
                    _JM_DisplayPayable = value;
                }
            }
            public int JM_IsMagicBoxCharge
            {
                get
                {
                    return _JM_IsMagicBoxCharge;
                }
                set
                {
                    _JM_IsMagicBoxCharge = value;
                }
            }
            public int Modify_RemarkID
            {
                get
                {
                    return _Modify_RemarkID;
                }
                set
                {
                    _Modify_RemarkID = value;
                }
            }
            public int GST_StateID
            {
                get
                {
                    return _GST_StateID;
                }
                set
                {
                    _GST_StateID = value;
                }
            }
            /// <summary>
            /// GST_RegNo and GST_RegName both read null until set, unlike most string properties
            /// here.
            /// </summary>
            public string GST_RegNo
            {
                get
                {
                    return _GST_RegNo;
                }
                set
                {
                    _GST_RegNo = value;
                }
            }
            public string GST_RegName
            {
                get
                {
                    return _GST_RegName;
                }
                set
                {
                    _GST_RegName = value;
                }
            }
            /// <summary>
            /// This returns -2147483648 until set, not 0, so code testing it as a 0 or 1 flag sees
            /// neither value on a fresh instance.
            /// </summary>
            public int IsAutoInsertQuota
            {
                get
                {
                    return _IsAutoInsertQuota;
                }
                set
                {
                    _IsAutoInsertQuota = value;
                }
            }
            /// <summary>
            /// This reads DateTime.MinValue until set, which is outside SQL Server's datetime
            /// range.
            /// </summary>
            public DateTime QuotaEndDate
            {
                get
                {
                    return _QuotaEndDate;
                }
                set
                {
                    _QuotaEndDate = value;
                }
            }
            public int PastBookingCount
            {
                get
                {
                    return _PastBookingCount;
                }
                set
                {
                    _PastBookingCount = value;
                }
            }
            public DateTime JM_BirthDate
            {
                get
                {
                    return _JM_BirthDate;
                }
                set
                {
                    _JM_BirthDate = value;
                }
            }
            /// <summary>
            /// This reads false until set; no other field here is derived from it.
            /// </summary>
            public bool OS_AllowModifyCharge
            {
                get
                {
                    return _OS_AllowModifyCharge;
                }
                set
                {
                    _OS_AllowModifyCharge = value;
                }
            }
            public double JM_BranchModifyCharges
            {
                get
                {
                    return _JM_BranchModifyCharges;
                }
                set
                {
                    _JM_BranchModifyCharges = value;
                }
            }
            public double JM_Discount
            {
                get
                {
                    return _JM_Discount;
                }
                set
                {
                    _JM_Discount = value;
                }
            }
            public double JM_InsuranceCharges
            {
                get
                {
                    return _JM_InsuranceCharges;
                }
                set
                {
                    _JM_InsuranceCharges = value;
                }
            }
            /// <summary>
            /// This returns -2147483648 on a fresh instance because the constructor sets it so, not
            /// 0.
            /// </summary>
            public int PSI_IsSameDay
            {
                get
                {
                    return _PSI_IsSameDay;
                }
                set
                {
                    _PSI_IsSameDay = value;
                }
            }
            /// <summary>
            /// This reads null until set, because the field has no initializer.
            /// </summary>
            public string JM_SpecialRemarks
            {
                get
                {
                    return _JM_SpecialRemarks;
                }
                set
                {
                    _JM_SpecialRemarks = value;
                }
            }
            public int JM_ISQRCode
            {
                get
                {
                    return _JM_ISQRCode;
                }
                set
                {
                    _JM_ISQRCode = value;
                }
            }
            public int JM_IsValidationForQRCodeBooking
            {
                get
                {
                    return _JM_IsValidationForQRCodeBooking;
                }
                set
                {
                    _JM_IsValidationForQRCodeBooking = value;
                }
            }
            /// <summary>
            /// The value is stored as an int, so a digit string with leading zeros loses them once
            /// parsed: "0042" becomes 42.
            /// </summary>
            public int PH_BookingOTP
            {
                get
                {
                    return _PH_BookingOTP;
                }
                set
                {
                    _PH_BookingOTP = value;
                }
            }
            /// <summary>
            /// This is a string that reads null until set, not "".
            /// </summary>
            public string GTB_GuestID
            {
                get
                {
                    return _GTB_GuestID;
                }
                set
                {
                    _GTB_GuestID = value;
                }
            }
            /// <summary>
            /// This is an int, not a bool, so any value, including ones other than 0 and 1, is
            /// stored as given; it starts at 0.
            /// </summary>
            public int RT_ISIncludeTax
            {
                get
                {
                    return _RT_ISIncludeTax;
                }
                set
                {
                    _RT_ISIncludeTax = value;
                }
            }
            #endregion
        }
    }
}
