/*
 * Holds one pickup-setting record as a mutable property bag: a set of integer ids, three strings
 * (PSI_IPAddress, PSI_departTime, PSI_reportTime) and several integer flags. Every property is a
 * plain get/set over its own private field, with no validation, conversion or side effect. Callers
 * fill an instance field by field and read it back in any order, and nothing inside checks that
 * the values agree with one another. Because the empty constructor assigns nothing, the int
 * members start at 0 and the three strings start at null until set.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TelsaRio
{
    public class PROP_PickupSetting_Info
    {
        /// <summary>
        /// Leaves every field at its default. Reading PSI_departTime or PSI_reportTime before
        /// assigning them gives null, not an empty string.
        /// </summary>
        public PROP_PickupSetting_Info()
        {
        }
        private int _CM_CompanyID;
        public int CM_CompanyID
        {
            get { return _CM_CompanyID; }
            set { _CM_CompanyID = value; }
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
        /// Typed as int rather than bool, so any integer is accepted and stored as given. The class
        /// attaches no meaning to particular values.
        /// </summary>
        private int _IsUpdateOnWeb;
        public int IsUpdateOnWeb
        {
            get { return _IsUpdateOnWeb; }
            set { _IsUpdateOnWeb = value; }
        }

        private int _BM_BranchID;
        public int BM_BranchID
        {
            get { return _BM_BranchID; }
            set { _BM_BranchID = value; }
        }

        /// <summary>
        /// Stored as a raw string with no format check, and it reads null until assigned.
        /// </summary>
        private string _PSI_IPAddress;
        public string PSI_IPAddress
        {
            get { return _PSI_IPAddress; }
            set { _PSI_IPAddress = value; }
        }

        /// <summary>
        /// PSM_PickupID and PM_PickupID further down are two independent fields. Setting one never
        /// changes the other, so a caller must fill whichever one it later reads.
        /// </summary>
        private int _PSM_PickupID;
        public int PSM_PickupID
        {
            get { return _PSM_PickupID; }
            set { _PSM_PickupID = value; }
        }

        private int _CM_CityID;
        public int CM_CityID
        {
            get { return _CM_CityID; }
            set { _CM_CityID = value; }
        }

        private int _PM_PickupID;
        public int PM_PickupID
        {
            get { return _PM_PickupID; }
            set { _PM_PickupID = value; }
        }

        /// <summary>
        /// PSI_departSign, PSI_departDuration and PSI_departTime are kept separately. The class
        /// never derives the time string from the sign and duration, or the reverse, so a caller
        /// that changes one must update the others itself.
        /// </summary>
        private int _PSI_departSign;
        public int PSI_departSign
        {
            get { return _PSI_departSign; }
            set { _PSI_departSign = value; }
        }

        private int _PSI_departDuration;
        public int PSI_departDuration
        {
            get { return _PSI_departDuration; }
            set { _PSI_departDuration = value; }
        }

        private string _PSI_departTime;
        public string PSI_departTime
        {
            get { return _PSI_departTime; }
            set { _PSI_departTime = value; }
        }

        /// <summary>
        /// As with the depart values, PSI_reportDuration and PSI_reportTime are not linked. Setting
        /// the duration leaves PSI_reportTime unchanged.
        /// </summary>
        private int _PSI_reportDuration;
        public int PSI_reportDuration
        {
            get { return _PSI_reportDuration; }
            set { _PSI_reportDuration = value; }
        }

        private string _PSI_reportTime;
        public string PSI_reportTime
        {
            get { return _PSI_reportTime; }
            set { _PSI_reportTime = value; }
        }

        /// <summary>
        /// The flags from here to the end of the class (PSI_IsActive through PSI_ISPickupVan) are
        /// ints, not bools, and are stored without a range check. A value such as 2 or -1 is kept
        /// exactly as given.
        /// </summary>
        private int _PSI_IsActive;
        public int PSI_IsActive
        {
            get { return _PSI_IsActive; }
            set { _PSI_IsActive = value; }
        }
        private int _PSI_IsPickUp;
        public int PSI_IsPickUp
        {
            get { return _PSI_IsPickUp; }
            set { _PSI_IsPickUp = value; }
        }
        private int _PSI_ISDrop;
        public int PSI_ISDrop
        {
            get { return _PSI_ISDrop; }
            set { _PSI_ISDrop = value; }
        }

        private int _PSI_IsSameDay;
        public int PSI_IsSameDay
        {
            get { return _PSI_IsSameDay; }
            set { _PSI_IsSameDay = value; }
        }

        private int _PSI_ISPickupVan;
        public int PSI_ISPickupVan
        {
            get { return _PSI_ISPickupVan; }
            set { _PSI_ISPickupVan = value; }
        }
    }
}
