/*
 * Carries the settings of one route time as a mutable property bag: ids, an hour/minute/AM-PM
 * time, several pairs of date strings, integer flags and a DataTable. Every property is a plain
 * get/set over a private field with no checks. Consistency between related values, such as a
 * from/to pair, is left to the callers. The constructor sets ET_DateString and ET_DayString to
 * empty strings. Every other string starts null, the ints start at 0 and dtAdvanceBooking starts
 * null.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TelsaRio
{
    public class PROP_RTCopy
    {
        /// <summary>
        /// Only these two strings get a non-null starting value, so code can call string members
        /// such as Length on them right after construction. RT_AMPM, RT_FromDate and the remaining
        /// strings still read null until assigned.
        /// </summary>
        public PROP_RTCopy()
        {
            this.ET_DateString = "";
            this.ET_DayString = "";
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

        /// <summary>
        /// RT_Hour, RT_Min and RT_AMPM are stored apart, with no range check. For example, RT_Hour
        /// = 25 or RT_Min = -1 is kept as given, and nothing here combines the three into a time
        /// value.
        /// </summary>
        private int _RT_Hour;
        public int RT_Hour
        {
            get { return _RT_Hour; }
            set { _RT_Hour = value; }
        }

        private int _RT_Min;
        public int RT_Min
        {
            get { return _RT_Min; }
            set { _RT_Min = value; }
        }

        private string _RT_AMPM;
        public string RT_AMPM
        {
            get { return _RT_AMPM; }
            set { _RT_AMPM = value; }
        }

        private string _RT_Mean;
        public string RT_Mean
        {
            get { return _RT_Mean; }
            set { _RT_Mean = value; }
        }

        private string _RT_Category;
        public string RT_Category
        {
            get { return _RT_Category; }
            set { _RT_Category = value; }
        }

        /// <summary>
        /// Dates are held as strings, so nothing here parses them or checks their order, and
        /// RT_FromDate may be later than RT_ToDate. The Inr, Alt and DayWise pairs below are each
        /// independent of this pair and of one another.
        /// </summary>
        private string _RT_FromDate;
        public string RT_FromDate
        {
            get { return _RT_FromDate; }
            set { _RT_FromDate = value; }
        }

        private string _RT_ToDate;
        public string RT_ToDate
        {
            get { return _RT_ToDate; }
            set { _RT_ToDate = value; }
        }

        private string _RT_InrFromDate;
        public string RT_InrFromDate
        {
            get { return _RT_InrFromDate; }
            set { _RT_InrFromDate = value; }
        }

        private string _RT_InrToDate;
        public string RT_InrToDate
        {
            get { return _RT_InrToDate; }
            set { _RT_InrToDate = value; }
        }

        private string _ET_DateString;
        public string ET_DateString
        {
            get { return _ET_DateString; }
            set { _ET_DateString = value; }
        }

        private string _ET_DayString;
        public string ET_DayString
        {
            get { return _ET_DayString; }
            set { _ET_DayString = value; }
        }

        /// <summary>
        /// An int, not a bool, so any integer is stored as given.
        /// </summary>
        private int _RT_UseSameDate;
        public int RT_UseSameDate
        {
            get { return _RT_UseSameDate; }
            set { _RT_UseSameDate = value; }
        }

        /// <summary>
        /// Starts at 0 like every other int here; the class does not fill it from any session or
        /// context.
        /// </summary>
        private int _UM_UserID;
        public int UM_UserID
        {
            get { return _UM_UserID; }
            set { _UM_UserID = value; }
        }

        private string _RT_AltFromDate;
        public string RT_AltFromDate
        {
            get { return _RT_AltFromDate; }
            set { _RT_AltFromDate = value; }
        }

        private string _RT_AltToDate;
        public string RT_AltToDate
        {
            get { return _RT_AltToDate; }
            set { _RT_AltToDate = value; }
        }

        private string _RT_DayWiseFromDate;
        public string RT_DayWiseFromDate
        {
            get { return _RT_DayWiseFromDate; }
            set { _RT_DayWiseFromDate = value; }
        }

        private string _RT_DayWiseToDate;
        public string RT_DayWiseToDate
        {
            get { return _RT_DayWiseToDate; }
            set { _RT_DayWiseToDate = value; }
        }

        /// <summary>
        /// RT_RouteName and RT_RouteNameAPIB2C are separate strings, and setting one does not fill
        /// the other.
        /// </summary>
        private string _RT_RouteName;
        public string RT_RouteName
        {
            get { return _RT_RouteName; }
            set { _RT_RouteName = value; }
        }

        private string _RT_RouteNameAPIB2C;
        public string RT_RouteNameAPIB2C
        {
            get { return _RT_RouteNameAPIB2C; }
            set { _RT_RouteNameAPIB2C = value; }
        }

        /// <summary>
        /// RT_RouteTimeCode is separate from RT_RouteTimeID, and neither is derived from the other.
        /// </summary>
        private int _RT_RouteTimeCode;
        public int RT_RouteTimeCode
        {
            get { return _RT_RouteTimeCode; }
            set { _RT_RouteTimeCode = value; }
        }

        private int _RT_BusCategoryID;
        public int RT_BusCategoryID
        {
            get { return _RT_BusCategoryID; }
            set { _RT_BusCategoryID = value; }
        }

        /// <summary>
        /// RT_General, RT_API, RT_B2C and RT_AgentLogin are four independent int flags. Nothing
        /// here requires exactly one of them, or any of them, to be set.
        /// </summary>
        private int _RT_General;
        public int RT_General
        {
            get { return _RT_General; }
            set { _RT_General = value; }
        }

        private int _RT_API;
        public int RT_API
        {
            get { return _RT_API; }
            set { _RT_API = value; }
        }

        private int _RT_B2C;
        public int RT_B2C
        {
            get { return _RT_B2C; }
            set { _RT_B2C = value; }
        }

        private int _RT_AgentLogin;
        public int RT_AgentLogin
        {
            get { return _RT_AgentLogin; }
            set { _RT_AgentLogin = value; }
        }

        private int _RT_IsActive;
        public int RT_IsActive
        {
            get { return _RT_IsActive; }
            set { _RT_IsActive = value; }
        }

        private int _RT_IsServiceTax;
        public int RT_IsServiceTax
        {
            get { return _RT_IsServiceTax; }
            set { _RT_IsServiceTax = value; }
        }

        /// <summary>
        /// A plain int with no range or uniqueness check, so two instances may hold the same value.
        /// </summary>
        private int _RT_Arrangement;
        public int RT_Arrangement
        {
            get { return _RT_Arrangement; }
            set { _RT_Arrangement = value; }
        }

        /// <summary>
        /// The setter keeps a reference to the DataTable it is given rather than a copy, so rows
        /// added through another reference to that table show up here too. It starts null, so a
        /// caller must assign it before reading Rows.
        /// </summary>
        private DataTable _dtAdvanceBooking;
        public DataTable dtAdvanceBooking
        {
            get { return _dtAdvanceBooking; }
            set { _dtAdvanceBooking = value; }
        }

    }
}
