/*
 * Carries route, timing, seat, rate, change-marker and company values between callers as plain
 * read/write properties. Each property reads and writes only its own backing field, with no
 * checks, conversion or links between them. Callers must set every value they need before passing
 * the object on.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.SqlTypes;


namespace TelsaRio
{
    public class PROP_SeatWiseFare
    {
		/// <summary>
		/// Int fields that are never set stay 0 and string fields stay null, so a zero ID looks the
		/// same as one never assigned.
		/// </summary>
		int _RM_RouteID ;
		int _RT_RouteTimeID ;
		int _AM_ArragnementID ;
		int _RTM_FromCityID ;
		int _RTM_ToCityID ;
        int _SF_IsActive;
		string _IN_DateString ;
		string _SF_SeatNo ;
		/// <summary>
		/// The rate is a whole int, so fractional amounts cannot be held here.
		/// </summary>
		int _SF_SeatRate ;			
		string _SF_IPAddress;
        // The booking window sets these from its int enums, the seat-wise rate window to text codes.
        object _SF_ISChange = 0;
        /// <summary>
        /// Both markers start as a boxed int 0. Since they are typed object, a reader gets back
        /// whatever was last assigned and must test or cast it. Comparing two boxed values needs
        /// Equals, because == on object compares references.
        /// </summary>
        object _ISFareChangeType = 0;
        int _CM_CompanyID;
        int _CM_CompanyID_BookBy;

		public PROP_SeatWiseFare()
		{}
 
		public int RM_RouteID
		{
			get{return _RM_RouteID;}
			set{_RM_RouteID=value;}
		}
		public int RT_RouteTimeID
		{
			get{return _RT_RouteTimeID;}
			set{_RT_RouteTimeID=value;}
		}
		public int AM_ArragnementID
		{
			get{return _AM_ArragnementID;}
			set{_AM_ArragnementID=value;}
		}
		public int RTM_FromCityID
		{
			get{return _RTM_FromCityID;}
			set{_RTM_FromCityID=value;}
		}
		public int RTM_ToCityID
		{
			get{return _RTM_ToCityID;}
			set{_RTM_ToCityID=value;}
		}
        public int SF_IsActive
        {
            get { return _SF_IsActive; }
            set { _SF_IsActive = value; }
        }
		public string IN_DateString
		{
			get{return _IN_DateString;}
			set{_IN_DateString=value;}
		}
		public string SF_SeatNo
		{
			get{return _SF_SeatNo;}
			set{_SF_SeatNo=value;}
		}
		public int SF_SeatRate
		{
			get{return _SF_SeatRate;}
			set{_SF_SeatRate=value;}
		}
		public string SF_IPAddress
		{
			get{return _SF_IPAddress;}
			set{_SF_IPAddress=value;}
		}

        public object SF_ISChange
        {
            get { return _SF_ISChange; }
            set { _SF_ISChange = value; }
        }
        public object ISFareChangeType
        {
            get { return _ISFareChangeType; }
            set { _ISFareChangeType = value; }
        }
        public int CM_CompanyID
        {
            get { return _CM_CompanyID; }
            set { _CM_CompanyID = value; }
        }
        /// <summary>
        /// A second company ID kept apart from CM_CompanyID. The two may hold different values, and
        /// nothing here keeps them in step.
        /// </summary>
        public int CM_CompanyID_BookBy
        {
            get { return _CM_CompanyID_BookBy; }
            set { _CM_CompanyID_BookBy = value; }
        }
    }
}
