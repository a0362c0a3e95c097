/*
 * Holds one day-wise setting for a route time as a mutable property bag of ints. It has the same
 * six RFSD_Ac and RFSD_NonAc values as the date-wise class, but is keyed by the int RFSD_Day
 * instead of a date string and carries its own RFSD_DaywiseID. Each property is a plain get/set
 * over a private field, so a new instance has every value at 0 and accepts any integer. Nothing
 * here checks ranges or consistency across fields.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TelsaRio
{
    public class PROP_RouteFareSettingDaywise
    {
        public PROP_RouteFareSettingDaywise()
        {
        }
        /// <summary>
        /// Starts at 0 like every other field here, because the class assigns no ids itself.
        /// </summary>
        private int _RFSD_DaywiseID;
        public int RFSD_DaywiseID
        {
            get { return _RFSD_DaywiseID; }
            set { _RFSD_DaywiseID = value; }
        }

        private int _RM_RouteID;
        public int RM_RouteID
        {
            get { return _RM_RouteID; }
            set { _RM_RouteID = value; }
        }

        private int _RT_RouteTimeID;
        public int RT_RouteTimeID
        {
            get { return _RT_RouteTimeID; }
            set { _RT_RouteTimeID = value; }
        }

        private int _RTM_RouteTimeMatrixID;
        public int RTM_RouteTimeMatrixID
        {
            get { return _RTM_RouteTimeMatrixID; }
            set { _RTM_RouteTimeMatrixID = value; }
        }

        /// <summary>
        /// As in the date-wise class, the two city ids are independent, and nothing prevents them
        /// from being equal.
        /// </summary>
        private int _RFSD_ToCityID;
        public int RFSD_ToCityID
        {
            get { return _RFSD_ToCityID; }
            set { _RFSD_ToCityID = value; }
        }

        private int _RFSD_FromCityID;
        public int RFSD_FromCityID
        {
            get { return _RFSD_FromCityID; }
            set { _RFSD_FromCityID = value; }
        }

        /// <summary>
        /// Plain ints with no range check. A zero read back cannot be told apart from a value that
        /// was never assigned.
        /// </summary>
        private int _RFSD_AcSeat;
        public int RFSD_AcSeat
        {
            get { return _RFSD_AcSeat; }
            set { _RFSD_AcSeat = value; }
        }

        private int _RFSD_AcSleep;
        public int RFSD_AcSleep
        {
            get { return _RFSD_AcSleep; }
            set { _RFSD_AcSleep = value; }
        }

        private int _RFSD_AcSlumb;
        public int RFSD_AcSlumb
        {
            get { return _RFSD_AcSlumb; }
            set { _RFSD_AcSlumb = value; }
        }

        private int _RFSD_NonAcSeat;
        public int RFSD_NonAcSeat
        {
            get { return _RFSD_NonAcSeat; }
            set { _RFSD_NonAcSeat = value; }
        }

        private int _RFSD_NonAcSleep;
        public int RFSD_NonAcSleep
        {
            get { return _RFSD_NonAcSleep; }
            set { _RFSD_NonAcSleep = value; }
        }

        private int _RFSD_NonAcSlumb;
        public int RFSD_NonAcSlumb
        {
            get { return _RFSD_NonAcSlumb; }
            set { _RFSD_NonAcSlumb = value; }
        }

        /// <summary>
        /// An int with no range check, so any day number, including 0 or a negative value, is
        /// stored as given.
        /// </summary>
        private int _RFSD_Day;
        public int RFSD_Day
        {
            get { return _RFSD_Day; }
            set { _RFSD_Day = value; }
        }

        private int _CUM_UserID;
        public int CUM_UserID
        {
            get { return _CUM_UserID; }
            set { _CUM_UserID = value; }
        }

        /// <summary>
        /// Carries an RRSD prefix, unlike the RFSD members, so callers must use this exact name.
        /// </summary>
        private int _RRSD_IsActive;
        public int RRSD_IsActive
        {
            get { return _RRSD_IsActive; }
            set { _RRSD_IsActive = value; }
        }
    }
}
