/*
 * Holds one date-wise setting for a route time as a mutable property bag of ints plus one string,
 * Commadate. Each property is a plain get/set over its own private field. The empty constructor
 * leaves every int at 0 and Commadate at null. No property checks ranges or ties values together,
 * so callers must supply consistent ids and amounts.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TelsaRio
{
    public class PROP_RouteFareSettingDatewise
    {
        public PROP_RouteFareSettingDatewise()
        {
        }

        /// <summary>
        /// RM_RouteID, RT_RouteTimeID and RTM_RouteTimeMatrixID are stored independently, and
        /// setting one does not look up or change the others.
        /// </summary>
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
        /// RFSD_ToCityID is declared before RFSD_FromCityID, but callers set both by name, so the
        /// order has no effect. Nothing stops the two from holding the same id.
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
        /// The six RFSD_Ac and RFSD_NonAc values are ints, so they hold whole numbers only. Zero or
        /// negative values are stored as given, and 0 also means "never set".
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
        /// The property Commadate wraps the field _commadate. It is a single string that the class
        /// neither splits nor validates, and it reads null until set.
        /// </summary>
        private string _commadate;
        public string Commadate
        {
            get { return _commadate; }
            set { _commadate = value; }
        }

        private int _CUM_UserID;
        public int CUM_UserID
        {
            get { return _CUM_UserID; }
            set { _CUM_UserID = value; }
        }
        /// <summary>
        /// An int flag rather than a bool, so any integer is stored unchanged.
        /// </summary>
        private int _RFSD_IsActive;
        public int RFSD_IsActive
        {
            get { return _RFSD_IsActive; }
            set { _RFSD_IsActive = value; }
        }
    }
}
