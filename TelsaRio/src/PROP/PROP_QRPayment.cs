/*
 * Holds the data of a QR payment as plain mutable objects: PROP_QRPayment gathers passenger,
 * journey, route, fare and order fields, PROP_SObject wraps one string, and PROP_QRUrls keeps an
 * order ID, image and callback addresses and a timeout. Every property is a bare get/set over a
 * private field, with no validation, conversion or derived value. Callers can fill and read the
 * fields in any order and must keep related values consistent themselves. No field has an
 * initializer, so strings read as null and numbers as zero until assigned.
 */
namespace TelsaRio.PROP
{
    /// <summary>
    /// Dates, times and seat data are kept as raw strings and never parsed here, so a malformed
    /// value passes through untouched until some consumer reads it.
    /// </summary>
    public class PROP_QRPayment
    {
        private string passengerName;
        private string passengerMobile;
        private string passengerEmailID;
        /// <summary>
        /// Defaults to 0 until assigned, so a PNRNO of zero cannot be told apart from one that was
        /// never set.
        /// </summary>
        private int pnrNo;
        private string journeyDate;
        private int arrangementID;
        private string routeTime;
        private string cityTime;
        private string pickupTime;
        private string mainRouteName;
        private string fromCityName;
        private string toCityName;
        private int pickUpID;
        private string pickupName;
        private string seatList;
        private string seatString;
        /// <summary>
        /// Money values are doubles, so sums of amounts, tax and discounts can carry binary
        /// rounding error; for example, 0.1 + 0.2 gives 0.30000000000000004 rather than 0.3.
        /// </summary>
        private double tdr;
        private double pnrAmount;
        private int totalPax;
        private string remarks;
        private int dropID;
        private string dropName;
        private string dropTime;
        private int companyID;
        private int fromCityID;
        private int toCityID;
        private int routeID;
        private int routeTimeID;
        private int bookingTypeID;
        /// <summary>
        /// This field, like isIncludeTax and isQRPay, is an int rather than a bool, so any integer
        /// is accepted and nothing here limits it to 0 and 1.
        /// </summary>
        private int isRemoteType;
        private int routeCompanyID;
        private string referenceNumber;
        private string couponCode;
        private double discountAmount;
        private double serviceTax;
        private double roundUp;
        private int isIncludeTax;
        private int pgType;
        private int isQRPay;
        /// <summary>
        /// Unlike discountAmount, which is a double, this is an int, so storing a fractional
        /// discount needs an explicit cast that truncates (12.75 becomes 12).
        /// </summary>
        private int orderDiscount;
        private string orderNo;
        /// <summary>
        /// Held as given; nothing in this class generates, checks or clears it.
        /// </summary>
        private string randomKey;
        private string companyName;
        private int registrationID;
        private int reqTypeID;
        private int platformType;

        public string PassengerName
        {
            get { return passengerName; }
            set { passengerName = value; }
        }

        public string PassengerMobile
        {
            get { return passengerMobile; }
            set { passengerMobile = value; }
        }

        public string PassengerEmailID
        {
            get { return passengerEmailID; }
            set { passengerEmailID = value; }
        }

        public int PNRNO
        {
            get { return pnrNo; }
            set { pnrNo = value; }
        }

        public string JourneyDate
        {
            get { return journeyDate; }
            set { journeyDate = value; }
        }

        public int ArrangementID
        {
            get { return arrangementID; }
            set { arrangementID = value; }
        }

        public string RouteTime
        {
            get { return routeTime; }
            set { routeTime = value; }
        }

        public string CityTime
        {
            get { return cityTime; }
            set { cityTime = value; }
        }

        public string PickupTime
        {
            get { return pickupTime; }
            set { pickupTime = value; }
        }

        public string MainRouteName
        {
            get { return mainRouteName; }
            set { mainRouteName = value; }
        }

        public string FromCityName
        {
            get { return fromCityName; }
            set { fromCityName = value; }
        }

        public string ToCityName
        {
            get { return toCityName; }
            set { toCityName = value; }
        }

        public int PickUpID
        {
            get { return pickUpID; }
            set { pickUpID = value; }
        }

        public string PickupName
        {
            get { return pickupName; }
            set { pickupName = value; }
        }

        public string SeatList
        {
            get { return seatList; }
            set { seatList = value; }
        }

        public string SeatString
        {
            get { return seatString; }
            set { seatString = value; }
        }

        public double TDR
        {
            get { return tdr; }
            set { tdr = value; }
        }

        /// <summary>
        /// Stored as assigned and not computed from TDR, TotalPax, ServiceTax, RoundUP or
        /// DiscountAmount, so changing any of those leaves this value unchanged.
        /// </summary>
        public double PNRAmount
        {
            get { return pnrAmount; }
            set { pnrAmount = value; }
        }

        public int TotalPax
        {
            get { return totalPax; }
            set { totalPax = value; }
        }

        public string Remarks
        {
            get { return remarks; }
            set { remarks = value; }
        }

        public int DropID
        {
            get { return dropID; }
            set { dropID = value; }
        }

        public string DropName
        {
            get { return dropName; }
            set { dropName = value; }
        }

        public string DropTime
        {
            get { return dropTime; }
            set { dropTime = value; }
        }

        public int CompanyID
        {
            get { return companyID; }
            set { companyID = value; }
        }

        public int FromCityID
        {
            get { return fromCityID; }
            set { fromCityID = value; }
        }

        public int ToCityID
        {
            get { return toCityID; }
            set { toCityID = value; }
        }

        public int RouteID
        {
            get { return routeID; }
            set { routeID = value; }
        }

        public int RouteTimeID
        {
            get { return routeTimeID; }
            set { routeTimeID = value; }
        }

        public int BookingTypeID
        {
            get { return bookingTypeID; }
            set { bookingTypeID = value; }
        }

        public int IsRemoteType
        {
            get { return isRemoteType; }
            set { isRemoteType = value; }
        }

        public int RouteCompanyID
        {
            get { return routeCompanyID; }
            set { routeCompanyID = value; }
        }

        public string ReferenceNumber
        {
            get { return referenceNumber; }
            set { referenceNumber = value; }
        }

        public string CouponCode
        {
            get { return couponCode; }
            set { couponCode = value; }
        }

        public double DiscountAmount
        {
            get { return discountAmount; }
            set { discountAmount = value; }
        }

        public double ServiceTax
        {
            get { return serviceTax; }
            set { serviceTax = value; }
        }

        public double RoundUP
        {
            get { return roundUp; }
            set { roundUp = value; }
        }

        /// <summary>
        /// Callers test this against a number rather than true or false, because it is an int like
        /// IsQRPay.
        /// </summary>
        public int IsIncludeTax
        {
            get { return isIncludeTax; }
            set { isIncludeTax = value; }
        }

        public int PGType
        {
            get { return pgType; }
            set { pgType = value; }
        }

        public int IsQRPay
        {
            get { return isQRPay; }
            set { isQRPay = value; }
        }

        /// <summary>
        /// The public name is OrderDisount while the backing field is orderDiscount, so code that
        /// binds by property name must use OrderDisount.
        /// </summary>
        public int OrderDisount
        {
            get { return orderDiscount; }
            set { orderDiscount = value; }
        }

        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }

        public string RandomKey
        {
            get { return randomKey; }
            set { randomKey = value; }
        }

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        public int RegistrationID
        {
            get { return registrationID; }
            set { registrationID = value; }
        }

        public int ReqTypeID
        {
            get { return reqTypeID; }
            set { reqTypeID = value; }
        }

        /// <summary>
        /// Exposed as ITS_PlatformType but backed by platformType, so the property name and the
        /// field name differ.
        /// </summary>
        public int ITS_PlatformType
        {
            get { return platformType; }
            set { platformType = value; }
        }
    }

    /// <summary>
    /// Wraps one string behind the property d, a plain get/set with no checks; the value starts as
    /// null.
    /// </summary>
    public class PROP_SObject
    {
        private string data;
        public string d
        {
            get { return data; }

            set { data = value; }


        }
    }
    /// <summary>
    /// Every member here is a string, TimeoutSeconds included, and orderID, imageURL, callbackURL
    /// and deviceImageURL start with a lowercase letter while the other two names do not.
    /// </summary>
    public class PROP_QRUrls
    {
        private string orderIdValue;
        private string imageUrlValue;
        private string callbackUrlValue;
        /// <summary>
        /// The timeout is held as text, so a caller that needs a number must parse it, and a
        /// non-numeric value makes int.Parse throw a FormatException.
        /// </summary>
        private string timeoutSeconds;
        private string callbackUrlHit;
        private string deviceImageUrlValue;

        public string orderID
        {
            get { return orderIdValue; }

            set { orderIdValue = value; }
        }

        public string imageURL
        {
            get { return imageUrlValue; }

            set { imageUrlValue = value; }
        }

        public string callbackURL
        {
            get { return callbackUrlValue; }

            set { callbackUrlValue = value; }
        }

        public string TimeoutSeconds
        {
            get { return timeoutSeconds; }

            set { timeoutSeconds = value; }
        }

        /// <summary>
        /// Stored separately from callbackURL, so setting one does not change the other.
        /// </summary>
        public string CallbackURLHit
        {
            get { return callbackUrlHit; }

            set { callbackUrlHit = value; }
        }

        public string deviceImageURL
        {
            get { return deviceImageUrlValue; }

            set { deviceImageUrlValue = value; }
        }
    }
}
