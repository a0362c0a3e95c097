/*
 * Carries the working state of one booking session: route and city ids, company ids, journey date
 * and times, coach and driver details, per-class fare rates and several flags. Every property is a
 * bare pass-through to its backing field, so the object only stores what callers put in and
 * returns it unchanged. The field initializers and the constructor together make every string
 * property start as an empty string rather than null. Two integer settings get their starting
 * values from ConstantDecoder.DecodeNumber, the other numbers start at zero and the bools start at
 * false.
 */
using System;
using System.Data;

namespace TelsaRio.Class.Properties
{
    public partial class PROP_CurBookingVars
    {
        private int _ReportValue;
        private string _ReportName = "";
        private int _MainArragementID;
        private int _RTM_FromCityID;
        private int _RTM_ToCityID;
        private int _RM_RouteID;
        private int _RT_RouteTimeID;
        private int _CM_CompanyID;
        private string _CM_CompanyCode;
        private int _CM_CompanyID_BookBy;
        private int _PSI_IsSameDay;
        private int _RT_IsOneDayRoot;
        /// <summary>
        /// Starts at default(DateTime), which is DateTime.MinValue, so a caller can tell an unset
        /// journey date by comparing against that value.
        /// </summary>
        private DateTime _JM_JourneyStartDate = default(DateTime);
        private string _JM_JourneyStartTime = "";
        private string _JM_JourneyCityTime = "";
        private string _RouteNameDisplay = "";
        private string _CoachNo = "";
        private string _DriverName = "";
        /// <summary>
        /// Begins as an empty DataTable with no columns or rows, so reading it before assignment
        /// gives a usable empty table instead of null; because DataTable is a reference type, the
        /// getter hands out the stored instance and any rows a caller adds land in this object's
        /// table.
        /// </summary>
        private DataTable _PickupManName_Phone = new DataTable();
        private string _DriverPhone = "";
        private string _SubRoute = "";
        private string _PickUpName = "";
        private string _BusTypeName = "";
        private bool _BusSchedule;
        private string _JM_Phone1 = "";
        private string _BusMapUrl = "";
        private AppShared.AgentType _CAM_IsOnline;
        /// <summary>
        /// The six fare rates are doubles that start at 0 and are never derived from one another,
        /// so each seating class and AC option must be set on its own.
        /// </summary>
        private double _RM_ACSeatRate;
        private double _RM_ACSleeperRate;
        private double _RM_ACSlumberRate;
        private double _RM_NonACSeatRate;
        private double _RM_NonACSleeperRate;
        private double _RM_NonACSlumberRate;
        private int _BTM_BookingType;
        private int _RT_BusCategoryID;
        /// <summary>
        /// Field initializers run before the constructor body, so this value is in place before the
        /// constructor assigns the bus category; it remains whatever DecodeNumber returns until a
        /// caller sets RT_ISIncludeTax.
        /// </summary>
        private int _RT_ISIncludeTax = ConstantDecoder.DecodeNumber(247350);
        private int _RTMB_IsActive;
        private bool _AllowStopBooking;
        private int _BM_BusID;

        /// <summary>
        /// Re-assigns the empty strings the field initializers already set, then sets the starting
        /// bus category, so a new instance can be concatenated or displayed without null checks.
        /// </summary>
        public PROP_CurBookingVars()
        {
            _ReportName = "";
            _CoachNo = "";
            _DriverName = "";
            _DriverPhone = "";
            _RouteNameDisplay = "";
            _SubRoute = "";
            // This is the only place CM_CompanyCode gets a value before a caller sets it, since
            // its field has no initializer; removing this line would leave it null while the other
            // strings start empty.
            _CM_CompanyCode = "";
            _JM_JourneyStartTime = "";
            _JM_JourneyCityTime = "";
            _PickUpName = "";
            _BusTypeName = "";
            // The starting bus category comes from DecodeNumber at construction time, so a new
            // instance carries that value rather than zero until RT_BusCategoryID is set.
            _RT_BusCategoryID = ConstantDecoder.DecodeNumber(247354);
        }
        public int ReportValue
        {
            get { return _ReportValue; }
            set { _ReportValue = value; }
        }
        public string ReportName
        {
            get { return _ReportName; }
            set { _ReportName = value; }
        }
        public int MainArragementID
        {
            get { return _MainArragementID; }
            set { _MainArragementID = value; }
        }
        public int RTM_FromCityID
        {
            get { return _RTM_FromCityID; }
            set { _RTM_FromCityID = value; }
        }
        public int RTM_ToCityID
        {
            get { return _RTM_ToCityID; }
            set { _RTM_ToCityID = value; }
        }
        public int RM_RouteID
        {
            get { return _RM_RouteID; }
            set { _RM_RouteID = value; }
        }
        public int RT_RouteTimeID
        {
            get { return _RT_RouteTimeID; }
            set { _RT_RouteTimeID = value; }
        }
        public int CM_CompanyID
        {
            get { return _CM_CompanyID; }
            set { _CM_CompanyID = value; }
        }
        public string CM_CompanyCode
        {
            get { return _CM_CompanyCode; }
            set { _CM_CompanyCode = value; }
        }
        public int CM_CompanyID_BookBy
        {
            get { return _CM_CompanyID_BookBy; }
            set { _CM_CompanyID_BookBy = value; }
        }
        public int PSI_IsSameDay
        {
            get { return _PSI_IsSameDay; }
            set { _PSI_IsSameDay = value; }
        }
        public int RT_IsOneDayRoot
        {
            get { return _RT_IsOneDayRoot; }
            set { _RT_IsOneDayRoot = value; }
        }
        public DateTime JM_JourneyStartDate
        {
            get { return _JM_JourneyStartDate; }
            set { _JM_JourneyStartDate = value; }
        }
        public string JM_JourneyStartTime
        {
            get { return _JM_JourneyStartTime; }
            set { _JM_JourneyStartTime = value; }
        }
        public string JM_JourneyCityTime
        {
            get { return _JM_JourneyCityTime; }
            set { _JM_JourneyCityTime = value; }
        }
        public string RouteNameDisplay
        {
            get { return _RouteNameDisplay; }
            set { _RouteNameDisplay = value; }
        }
        public string CoachNo
        {
            get { return _CoachNo; }
            set { _CoachNo = value; }
        }
        public string DriverName
        {
            get { return _DriverName; }
            set { _DriverName = value; }
        }
        public DataTable PickupManName_Phone
        {
            get { return _PickupManName_Phone; }
            set { _PickupManName_Phone = value; }
        }
        public string DriverPhone
        {
            get { return _DriverPhone; }
            set { _DriverPhone = value; }
        }
        public string SubRoute
        {
            get { return _SubRoute; }
            set { _SubRoute = value; }
        }
        public string PickUpName
        {
            get { return _PickUpName; }
            set { _PickUpName = value; }
        }
        public string BusTypeName
        {
            get { return _BusTypeName; }
            set { _BusTypeName = value; }
        }
        public bool BusSchedule
        {
            get { return _BusSchedule; }
            set { _BusSchedule = value; }
        }
        public string JM_Phone1
        {
            get { return _JM_Phone1; }
            set { _JM_Phone1 = value; }
        }
        public string BusMapUrl
        {
            get { return _BusMapUrl; }
            set { _BusMapUrl = value; }
        }
        public AppShared.AgentType CAM_IsOnline
        {
            get { return _CAM_IsOnline; }
            set { _CAM_IsOnline = value; }
        }
        public double RM_ACSeatRate
        {
            get { return _RM_ACSeatRate; }
            set { _RM_ACSeatRate = value; }
        }
        public double RM_ACSleeperRate
        {
            get { return _RM_ACSleeperRate; }
            set { _RM_ACSleeperRate = value; }
        }
        public double RM_ACSlumberRate
        {
            get { return _RM_ACSlumberRate; }
            set { _RM_ACSlumberRate = value; }
        }
        public double RM_NonACSeatRate
        {
            get { return _RM_NonACSeatRate; }
            set { _RM_NonACSeatRate = value; }
        }
        public double RM_NonACSleeperRate
        {
            get { return _RM_NonACSleeperRate; }
            set { _RM_NonACSleeperRate = value; }
        }
        /// <summary>
        /// The property name spells this rate with a lowercase c in Ac, unlike the other rate
        /// properties, so code that binds or reflects by name must use this exact spelling.
        /// </summary>
        public double RM_NonAcSlumberRate
        {
            get { return _RM_NonACSlumberRate; }
            set { _RM_NonACSlumberRate = value; }
        }
        public int BTM_BookingType
        {
            get { return _BTM_BookingType; }
            set { _BTM_BookingType = value; }
        }
        public int RT_BusCategoryID
        {
            get { return _RT_BusCategoryID; }
            set { _RT_BusCategoryID = value; }
        }
        /// <summary>
        /// Kept as an int rather than a bool, so callers compare it with numbers; its starting
        /// value comes from the field initializer, not from zero.
        /// </summary>
        public int RT_ISIncludeTax
        {
            get { return _RT_ISIncludeTax; }
            set { _RT_ISIncludeTax = value; }
        }
        public int RTMB_IsActive
        {
            get { return _RTMB_IsActive; }
            set { _RTMB_IsActive = value; }
        }
        public bool AllowStopBooking
        {
            get { return _AllowStopBooking; }
            set { _AllowStopBooking = value; }
        }
        public int BM_BusID
        {
            get { return _BM_BusID; }
            set { _BM_BusID = value; }
        }
        }
}
