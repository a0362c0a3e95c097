/*
 * Carries the values for one bus schedule entry: branch, company, cities, time slot, route, bus
 * and staff identifiers, driver and conductor names, phone numbers and several text flags. Each
 * property is a direct get/set over a private field with no checks, so a caller sets the members
 * and passes the object on as one unit. The class declares no constructor, so the parameterless
 * one the language supplies leaves the int members at 0 and the strings at null.
 */
namespace TelsaRio.Class.Properties
{
    public class InsertBusSchedule
    {
        /// <summary>
        /// Fields with no access modifier are private by default, so only the properties below
        /// expose them.
        /// </summary>
        int BranchID_;
        int CompanyID_;
        int FromCityID_;
        int ToCityID_;
        int TimeID_;
        int RouteID_;
        int BusID_;
        int PickupManID_;
        /// <summary>
        /// BranchUserID, like BranchID and CompanyID, repeats a field that CommonInfo also holds,
        /// but the two classes are not linked.
        /// </summary>
        int BranchUserID_;
        int SubCityID_;
        string DriverName1_;
        string DriverName2_;
        string DM_PhoneNo_;
        string PM_PhoneNo_;
        /// <summary>
        /// ScheduleDate is a plain string, and no date parsing or format check happens here, so an
        /// empty string is stored as given.
        /// </summary>
        string ScheduleDate_;
        string Conductor_;
        /// <summary>
        /// VerifyCall and PSI_IsSameDay are strings rather than bools. Any text, including null or
        /// empty, is accepted, and interpreting it is left to whoever reads the object.
        /// </summary>
        string VerifyCall_;
        string PSI_IsSameDay_;

        /// <summary>
        /// Each property below has a getter that returns the field as it is and a setter that
        /// overwrites it with no range or null check. Zero, negative IDs and null strings are all
        /// stored unchanged.
        /// </summary>
        public int BranchID
        {
            get
            {
                return BranchID_;
            }
            set
            {
                BranchID_ = value;
            }
        }
        public int CompanyID
        {
            get
            {
                return CompanyID_;
            }
            set
            {
                CompanyID_ = value;
            }
        }
        public int FromCityID
        {
            get
            {
                return FromCityID_;
            }
            set
            {
                FromCityID_ = value;
            }
        }
        public int ToCityID
        {
            get
            {
                return ToCityID_;
            }
            set
            {
                ToCityID_ = value;
            }
        }
        public int TimeID
        {
            get
            {
                return TimeID_;
            }
            set
            {
                TimeID_ = value;
            }
        }
        public int RouteID
        {
            get
            {
                return RouteID_;
            }
            set
            {
                RouteID_ = value;
            }
        }
        public int BusID
        {
            get
            {
                return BusID_;
            }
            set
            {
                BusID_ = value;
            }
        }
        public int PickupManID
        {
            get
            {
                return PickupManID_;
            }
            set
            {
                PickupManID_ = value;
            }
        }
        public int BranchUserID
        {
            get
            {
                return BranchUserID_;
            }
            set
            {
                BranchUserID_ = value;
            }
        }
        public int SubCityID
        {
            get
            {
                return SubCityID_;
            }
            set
            {
                SubCityID_ = value;
            }
        }
        public string DriverName1
        {
            get
            {
                return DriverName1_;
            }
            set
            {
                DriverName1_ = value;
            }
        }
        public string DriverName2
        {
            get
            {
                return DriverName2_;
            }
            set
            {
                DriverName2_ = value;
            }
        }
        /// <summary>
        /// DM_PhoneNo and PM_PhoneNo hold phone numbers as strings, which keeps leading zeros and
        /// plus signs that a numeric type would lose.
        /// </summary>
        public string DM_PhoneNo
        {
            get
            {
                return DM_PhoneNo_;
            }
            set
            {
                DM_PhoneNo_ = value;
            }
        }
        public string PM_PhoneNo
        {
            get
            {
                return PM_PhoneNo_;
            }
            set
            {
                PM_PhoneNo_ = value;
            }
        }
        public string ScheduleDate
        {
            get
            {
                return ScheduleDate_;
            }
            set
            {
                ScheduleDate_ = value;
            }
        }
        public string Conductor
        {
            get
            {
                return Conductor_;
            }
            set
            {
                Conductor_ = value;
            }
        }
        public string VerifyCall
        {
            get
            {
                return VerifyCall_;
            }
            set
            {
                VerifyCall_ = value;
            }
        }
        public string PSI_IsSameDay
        {
            get
            {
                return PSI_IsSameDay_;
            }
            set
            {
                PSI_IsSameDay_ = value;
            }
        }
    }
}
