/*
 * Holds one passenger's booking record as a plain mutable set of values: contact details, journey
 * and route identifiers, pickup and drop points, seats, amounts and a shared CommonInfo context.
 * Every property simply reads or writes its private backing field, with no validation, conversion
 * or cross-checking. Callers therefore fill it field by field and read it back later. Until they
 * are set, int and double members are 0, and string members and Common are null.
 */
namespace A
{
    /// <summary>
    /// The class has no access modifier, so it is visible only inside its own assembly.
    /// </summary>
    class PassengerDetails
    {
        /// <summary>
        /// Holds a reference to a CommonInfo object. The setter stores the caller's instance, so
        /// later changes made through either reference are seen by both.
        /// </summary>
        private TelsaRio.PROP.CommonInfo Common_;
        private string PassengerName_;
        private string PassengerMobile_;
        private string PassengerMobile2_;
        private string PassengerEmailID_;
        /// <summary>
        /// PnrNo is an int, so no value above int.MaxValue (2147483647) can be stored here.
        /// </summary>
        private int PnrNo_;
        /// <summary>
        /// Dates and times in this class are kept as raw strings. Nothing here parses or checks
        /// their format, so an empty or malformed value passes through unchanged.
        /// </summary>
        private string JourneyDate_;
        private int ArrangementID_;
        private string RouteTime_;
        private string CityTime_;
        private string PickupTime_;
        private string MainRouteName_;
        private string FromCityName_;
        private string ToCityName_;
        private int PickUpID_;
        private string PickupName_;
        /// <summary>
        /// SeatList, SeatString and TotalPax are independent fields, and nothing here keeps the
        /// passenger count in step with the seat strings.
        /// </summary>
        private string SeatList_;
        private string SeatString_;
        /// <summary>
        /// Money values use double, so a sum such as 0.1 + 0.2 gives 0.30000000000000004 rather
        /// than exactly 0.3. Round before display or comparison.
        /// </summary>
        private double Tdr_;
        private double PnrAmount_;
        private int TotalPax_;
        private string Remarks_;
        private int DropID_;
        private string DropName_;
        private string DropTime_;
        /// <summary>
        /// This CompanyID is separate from Common.CompanyID, and setting one does not update the
        /// other.
        /// </summary>
        private int CompanyID_;
        private int FromCityID_;
        private int ToCityID_;
        private int RouteID_;
        private int RouteTimeID_;
        private int ReqID_;
        private int Pfid_;
        private int PgType_;
        private int bookingTypeID_;
        /// <summary>
        /// Stored as an int rather than a bool, so any integer is accepted, not only 0 and 1.
        /// </summary>
        private int isAgentQrCode_;
        /// <summary>
        /// The empty constructor leaves every member at its default, so callers must assign what
        /// they need through the properties.
        /// </summary>
        public PassengerDetails() { }
        /// <summary>
        /// The getter returns the stored reference itself, not a copy.
        /// </summary>
        public TelsaRio.PROP.CommonInfo Common { get { return Common_; } set { Common_ = value; } }
        public string PassengerName { get { return PassengerName_; } set { PassengerName_ = value; } }
        public string PassengerMobile { get { return PassengerMobile_; } set { PassengerMobile_ = value; } }
        public string PassengerMobile2 { get { return PassengerMobile2_; } set { PassengerMobile2_ = value; } }
        public string PassengerEmailID { get { return PassengerEmailID_; } set { PassengerEmailID_ = value; } }
        public int PnrNo { get { return PnrNo_; } set { PnrNo_ = value; } }
        public string JourneyDate { get { return JourneyDate_; } set { JourneyDate_ = value; } }
        public int ArrangementID { get { return ArrangementID_; } set { ArrangementID_ = value; } }
        public string RouteTime { get { return RouteTime_; } set { RouteTime_ = value; } }
        public string CityTime { get { return CityTime_; } set { CityTime_ = value; } }
        public string PickupTime { get { return PickupTime_; } set { PickupTime_ = value; } }
        public string MainRouteName { get { return MainRouteName_; } set { MainRouteName_ = value; } }
        public string FromCityName { get { return FromCityName_; } set { FromCityName_ = value; } }
        public string ToCityName { get { return ToCityName_; } set { ToCityName_ = value; } }
        public int PickUpID { get { return PickUpID_; } set { PickUpID_ = value; } }
        public string PickupName { get { return PickupName_; } set { PickupName_ = value; } }
        public string SeatList { get { return SeatList_; } set { SeatList_ = value; } }
        public string SeatString { get { return SeatString_; } set { SeatString_ = value; } }
        public double Tdr { get { return Tdr_; } set { Tdr_ = value; } }
        public double PnrAmount { get { return PnrAmount_; } set { PnrAmount_ = value; } }
        public int TotalPax { get { return TotalPax_; } set { TotalPax_ = value; } }
        public string Remarks { get { return Remarks_; } set { Remarks_ = value; } }
        public int DropID { get { return DropID_; } set { DropID_ = value; } }
        public string DropName { get { return DropName_; } set { DropName_ = value; } }
        public string DropTime { get { return DropTime_; } set { DropTime_ = value; } }
        public int CompanyID { get { return CompanyID_; } set { CompanyID_ = value; } }
        public int FromCityID { get { return FromCityID_; } set { FromCityID_ = value; } }
        public int ToCityID { get { return ToCityID_; } set { ToCityID_ = value; } }
        public int RouteID { get { return RouteID_; } set { RouteID_ = value; } }
        public int RouteTimeID { get { return RouteTimeID_; } set { RouteTimeID_ = value; } }
        public int ReqID { get { return ReqID_; } set { ReqID_ = value; } }
        public int Pfid { get { return Pfid_; } set { Pfid_ = value; } }
        public int PgType { get { return PgType_; } set { PgType_ = value; } }
        public int bookingTypeID { get { return bookingTypeID_; } set { bookingTypeID_ = value; } }
        public int isAgentQrCode { get { return isAgentQrCode_; } set { isAgentQrCode_ = value; } }
    }
}
