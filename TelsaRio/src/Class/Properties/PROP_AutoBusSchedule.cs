/*
 * Holds one automatic bus-schedule record as plain settable fields. It ties a route, a route time,
 * a bus, a user and a company by integer ids, together with day counts, an active flag and an
 * effective date. Nothing is validated or computed: each property only reads or writes its backing
 * field, so callers read back exactly the values they set.
 */
namespace TelsaRio.Class.Properties
{
    public class PROP_AutoBusSchedule
    {
        private int _RM_RouteID;
        private int _RT_RouteTimeID;
        private int _BM_BusID;
        /// <summary>
        /// The effective date is kept as text, so no parsing or format check happens here, and it
        /// stays null until set.
        /// </summary>
        private string _EffectiveDate;
        private int _ABS_ID;
        private int _ABS_Day;
        private int _ABS_AdvanceDay;
        private bool _ABS_IsActive;
        private int _UM_UserID;
        private int _CM_CompanyID;

        public PROP_AutoBusSchedule()
        { 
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
        public int BM_BusID
        {
            get { return _BM_BusID; }
            set { _BM_BusID = value; }
        }
        public string EffectiveDate
        {
            get { return _EffectiveDate; }
            set { _EffectiveDate = value; }
        }
        public int ABS_ID
        {
            get { return _ABS_ID; }
            set { _ABS_ID = value; }
        }
        public int ABS_Day
        {
            get { return _ABS_Day; }
            set { _ABS_Day = value; }
        }
        public int ABS_AdvanceDay
        {
            get { return _ABS_AdvanceDay; }
            set { _ABS_AdvanceDay = value; }
        }
        public bool ABS_IsActive
        {
            get { return _ABS_IsActive; }
            set { _ABS_IsActive = value; }
        }
        public int UM_UserID
        {
            get { return _UM_UserID; }
            set { _UM_UserID = value; }
        }
        public int CM_CompanyID
        {
            get { return _CM_CompanyID; }
            set { _CM_CompanyID = value; }
        }
    }
}
