/*
 * Holds one route-time matrix row as a mutable property bag. It contains ids, from and to city
 * ids, a kilometre count, hour and minute values, six string Ac/NonAc values, int flags and a
 * DateTime. Every property is a plain get/set over its own private field, so callers may set and
 * read fields in any order, and the class never derives one value from another. Unset ints read 0,
 * unset strings read null, and RM_Time reads DateTime.MinValue.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TelsaRio
{
    public class PROP_RouteTimeMatrix
    {

        public PROP_RouteTimeMatrix()
        {
        }

        private int _RTM_RouteTimeMatrixID;
        public int RTM_RouteTimeMatrixID
        {
            get { return _RTM_RouteTimeMatrixID; }
            set { _RTM_RouteTimeMatrixID = value; }
        }

        /// <summary>
        /// RM_RouteMatrixID is a separate field from RTM_RouteTimeMatrixID and is never filled from
        /// it.
        /// </summary>
        private int _RM_RouteMatrixID;
        public int RM_RouteMatrixID
        {
            get { return _RM_RouteMatrixID; }
            set { _RM_RouteMatrixID = value; }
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

        private int _RTM_FromCityID;
        public int RTM_FromCityID
        {
            get { return _RTM_FromCityID; }
            set { _RTM_FromCityID = value; }
        }

        private int _RTM_ToCityID;
        public int RTM_ToCityID
        {
            get { return _RTM_ToCityID; }
            set { _RTM_ToCityID = value; }
        }

        /// <summary>
        /// An int with no unit conversion or range check. Because 0 is also the unset value, a real
        /// zero and a missing value look the same.
        /// </summary>
        private int _RTM_Kilometer;
        public int RTM_Kilometer
        {
            get { return _RTM_Kilometer; }
            set { _RTM_Kilometer = value; }
        }

        /// <summary>
        /// RTM_Hour and RTM_Min are separate ints, and RTM_Minute further down is a third,
        /// independent field. For example, setting RTM_Hour = 2 and RTM_Min = 30 leaves RTM_Minute
        /// at 0 unless the caller also sets it.
        /// </summary>
        private int _RTM_Hour;
        public int RTM_Hour
        {
            get { return _RTM_Hour; }
            set { _RTM_Hour = value; }
        }

        private int _RTM_Min;
        public int RTM_Min
        {
            get { return _RTM_Min; }
            set { _RTM_Min = value; }
        }

        /// <summary>
        /// Unlike the int values in the RouteFareSetting classes, these six are strings, so no
        /// numeric check happens here. A caller that moves values between the classes must convert
        /// them, for example int.Parse("450") to get 450.
        /// </summary>
        private string _RTM_AcSeat;
        public string RTM_AcSeat
        {
            get { return _RTM_AcSeat; }
            set { _RTM_AcSeat = value; }
        }

        private string _RTM_AcSLP;
        public string RTM_AcSLP
        {
            get { return _RTM_AcSLP; }
            set { _RTM_AcSLP = value; }
        }

        private string _RTM_AcSlmb;
        public string RTM_AcSlmb
        {
            get { return _RTM_AcSlmb; }
            set { _RTM_AcSlmb = value; }
        }

        private string _RTM_NonAcSeat;
        public string RTM_NonAcSeat
        {
            get { return _RTM_NonAcSeat; }
            set { _RTM_NonAcSeat = value; }
        }

        private string _RTM_NonAcSLP;
        public string RTM_NonAcSLP
        {
            get { return _RTM_NonAcSLP; }
            set { _RTM_NonAcSLP = value; }
        }

        private string _RTM_NonAcSlmb;
        public string RTM_NonAcSlmb
        {
            get { return _RTM_NonAcSlmb; }
            set { _RTM_NonAcSlmb = value; }
        }

        private int _CUM_UserID;
        public int CUM_UserID
        {
            get { return _CUM_UserID; }
            set { _CUM_UserID = value; }
        }

        private int _RTM_IsActive;
        public int RTM_IsActive
        {
            get { return _RTM_IsActive; }
            set { _RTM_IsActive = value; }
        }
        /// <summary>
        /// RM_Time is a DateTime held apart from RTM_Hour and RTM_Min. Unset, it reads
        /// DateTime.MinValue, and as a value type it is copied on each get and set.
        /// </summary>
        private DateTime _RM_Time;
        public DateTime RM_Time
        {
            get { return _RM_Time; }
            set { _RM_Time = value; }
        }

        private int _RTM_Minute;
        public int RTM_Minute
        {
            get { return _RTM_Minute; }
            set { _RTM_Minute = value; }
        }
        private int _CM_CompanyID;
        public int CM_CompanyID
        {
            get { return _CM_CompanyID; }
            set { _CM_CompanyID = value; }
        }
        /// <summary>
        /// RTM_IsAPIB2C and IsForFare are int flags stored as given. IsForFare has no RTM_ prefix,
        /// so callers must use the bare name.
        /// </summary>
        private int _RTM_IsAPIB2C;
        public int RTM_IsAPIB2C
        {
            get { return _RTM_IsAPIB2C; }
            set { _RTM_IsAPIB2C = value; }
        }

        private int _IsForFare;
        public int IsForFare
        {
            get { return _IsForFare; }
            set { _IsForFare = value; }
        }

    }
}
