namespace TelsaRio.Class.Properties
{
    /// <summary>
    /// Every member is a plain field-backed property with no validation. Any value, including zero,
    /// negative numbers or null strings, is stored as given. The only defaults are the field
    /// initialisers below plus the language defaults for the rest.
    /// </summary>
    public class dbParameters
    {
        /// <summary>
        /// Starts at zero, and the explicit initialiser gives the same value as the int default. A
        /// caller that never sets it passes zero onwards.
        /// </summary>
        private int _CM_CompanyID = 0;

        public int CM_CompanyID
        {
            get { return _CM_CompanyID; }//Get and Sets are used for getting and modifying values of Property. 
            set { _CM_CompanyID = value; }
        }
        /// <summary>
        /// The default is read from AppShared.Company_Id_Session each time an instance is created,
        /// so an instance keeps the session value from its own construction. If the session value
        /// changes later, existing instances still hold the old value unless this property is set
        /// again.
        /// </summary>
        private int _CM_CompanyID_BookBy = AppShared.Company_Id_Session;

        public int CM_CompanyID_BookBy
        {
            get { return _CM_CompanyID_BookBy; }//Get and Sets are used for getting and modifying values of Property. 
            set { _CM_CompanyID_BookBy = value; }
        }
        private int _JM_JourneyFrom;

        public int JM_JourneyFrom
        {
            get { return _JM_JourneyFrom; }//Get and Sets are used for getting and modifying values of Property. 
            set { _JM_JourneyFrom = value; }
        }

        private int _JM_JourneyTo;

        public int JM_JourneyTo
        {
            get { return _JM_JourneyTo; }//Get and Sets are used for getting and modifying values of Property. 
            set { _JM_JourneyTo = value; }
        }
        /// <summary>
        /// Has no initialiser, so it stays null until set, unlike JM_JourneyStartTime, which starts
        /// as an empty string. Code reading the two together must handle null here but not there.
        /// </summary>
        private string _JM_JourneyStartDate;

        public string JM_JourneyStartDate
        {
            get { return _JM_JourneyStartDate; }//Get and Sets are used for getting and modifying values of Property. 
            set { _JM_JourneyStartDate = value; }
        }

        /// <summary>
        /// Holds the flag as an int rather than a bool and starts at zero. Any integer can be
        /// stored, not only zero and one.
        /// </summary>
        private int _PSI_IsSameDay = 0;

        public int PSI_IsSameDay
        {
            get { return _PSI_IsSameDay; }//Get and Sets are used for getting and modifying values of Property. 
            set { _PSI_IsSameDay = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _JM_JourneyStartTime = "";

        public string JM_JourneyStartTime
        {
            get { return _JM_JourneyStartTime; }//Get and Sets are used for getting and modifying values of Property. 
            set { _JM_JourneyStartTime = value; }
        }





        private int _RM_RouteID;

        public int RM_RouteID
        {
            get { return _RM_RouteID; }//Get and Sets are used for getting and modifying values of Property. 
            set { _RM_RouteID = value; }
        }

        private int _RT_RouteTimeID;

        public int RT_RouteTimeID
        {
            get { return _RT_RouteTimeID; }//Get and Sets are used for getting and modifying values of Property. 
            set { _RT_RouteTimeID = value; }
        }
        private int _BAM_ArrangementID;

        public int BAM_ArrangementID
        {
            get { return _BAM_ArrangementID; }//Get and Sets are used for getting and modifying values of Property. 
            set { _BAM_ArrangementID = value; }
        }


        private string _JM_Phone1 = "";

        public string JM_Phone1
        {
            get { return _JM_Phone1; }//Get and Sets are used for getting and modifying values of Property. 
            set { _JM_Phone1 = value; }
        }

        private int _OS_AllowAutoChartRefresh;

        public int OS_AllowAutoChartRefresh
        {
            get { return _OS_AllowAutoChartRefresh; }//Get and Sets are used for getting and modifying values of Property. 
            set { _OS_AllowAutoChartRefresh = value; }
        }

        /// <summary>
        /// No initialiser, so it stays null until assigned.
        /// </summary>
        private string _JM_JourneyCityTime;

        public string JM_JourneyCityTime
        {
            get { return _JM_JourneyCityTime; }//Get and Sets are used for getting and modifying values of Property. 
            set { _JM_JourneyCityTime = value; }
        }

        /// <summary>
        /// Starts as an empty string, so an unset schedule date reads as "" rather than null.
        /// </summary>
        private string _BS_ScheduleDate="";

        public string BS_ScheduleDate
        {
            get { return _BS_ScheduleDate; }//Get and Sets are used for getting and modifying values of Property. 
            set { _BS_ScheduleDate = value; }
        }

        private int _JM_PNRNo;

        public int JM_PNRNo
        {
            get { return _JM_PNRNo; }//Get and Sets are used for getting and modifying values of Property. 
            set { _JM_PNRNo = value; }
        }


        private int _AutoRefresh;

        public int AutoRefresh
        {
            get { return _AutoRefresh; }//Get and Sets are used for getting and modifying values of Property. 
            set { _AutoRefresh = value; }
        }

        /// <summary>
        /// The error-log text starts as an empty string, so an unset message is "" rather than
        /// null.
        /// </summary>
        private string _EL_ErrorMsg = "";

        public string EL_ErrorMsg
        {
            get { return _EL_ErrorMsg; }//Get and Sets are used for getting and modifying values of Property. 
            set { _EL_ErrorMsg = value; }
        }

        /// <summary>
        /// An unset log time stays at DateTime.MinValue, the default for the struct, because there
        /// is no initialiser.
        /// </summary>
        private System.DateTime _EL_DateTime;

        public System.DateTime EL_DateTime
        {
            get { return _EL_DateTime; }//Get and Sets are used for getting and modifying values of Property. 
            set { _EL_DateTime = value; }
        }

        private int _BM_BranchID;

        public int BM_BranchID
        {
            get { return _BM_BranchID; }//Get and Sets are used for getting and modifying values of Property. 
            set { _BM_BranchID = value; }
        }

        private int _UM_UserID;

        public int UM_UserID
        {
            get { return _UM_UserID; }//Get and Sets are used for getting and modifying values of Property. 
            set { _UM_UserID = value; }
        }

        /// <summary>
        /// Like the other error-log text fields, this starts as an empty string.
        /// </summary>
        private string _EL_PCName = "";

        public string EL_PCName
        {
            get { return _EL_PCName; }//Get and Sets are used for getting and modifying values of Property. 
            set { _EL_PCName = value; }
        }

        private int _Hours;

        public int Hours
        {
            get { return _Hours; }//Get and Sets are used for getting and modifying values of Property. 
            set { _Hours = value; }
        }

        private int _Minutes;

        public int Minutes
        {
            get { return _Minutes; }//Get and Sets are used for getting and modifying values of Property. 
            set { _Minutes = value; }
        }

        /// <summary>
        /// No initialiser, so it holds the enum value that equals zero until set, whether or not a
        /// member with that value is named.
        /// </summary>
        private AppShared.ITSSMSTType _SMSType;

        public AppShared.ITSSMSTType SMSType
        {
            get { return _SMSType; }//Get and Sets are used for getting and modifying values of Property. 
            set { _SMSType = value; }
        }

        private int _RTM_Status;

        public int RTM_Status
        {
            get { return _RTM_Status; }//Get and Sets are used for getting and modifying values of Property. 
            set { _RTM_Status = value; }
        }

        /// <summary>
        /// Kept apart from BAM_ArrangementID so the earlier and current arrangement values can be
        /// passed together. It starts at zero when not set.
        /// </summary>
        private int _BAM_ArrangementID_Old;

        public int BAM_ArrangementID_Old
        {
            get { return _BAM_ArrangementID_Old; }//Get and Sets are used for getting and modifying values of Property. 
            set { _BAM_ArrangementID_Old = value; }
        }

        /// <summary>
        /// All five workstation identification strings below start as empty strings, so unset
        /// values read as "" rather than null.
        /// </summary>
        private string _PCRM_Processor_No = "";

        public string PCRM_Processor_No
        {
            get { return _PCRM_Processor_No; }//Get and Sets are used for getting and modifying values of Property. 
            set { _PCRM_Processor_No = value; }
        }

        private string _PCRM_MacAddress = "";

        public string PCRM_MacAddress
        {
            get { return _PCRM_MacAddress; }//Get and Sets are used for getting and modifying values of Property. 
            set { _PCRM_MacAddress = value; }
        }

        private string _PCRM_Sys_Nm = "";

        public string PCRM_Sys_Nm
        {
            get { return _PCRM_Sys_Nm; }//Get and Sets are used for getting and modifying values of Property. 
            set { _PCRM_Sys_Nm = value; }
        }

        private string _PCRM_MachineName = "";

        public string PCRM_MachineName
        {
            get { return _PCRM_MachineName; }//Get and Sets are used for getting and modifying values of Property. 
            set { _PCRM_MachineName = value; }
        }

        private string _PCRM_DomainName = "";

        public string PCRM_DomainName
        {
            get { return _PCRM_DomainName; }//Get and Sets are used for getting and modifying values of Property. 
            set { _PCRM_DomainName = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _CCM_CardNo = "";

        public string CCM_CardNo
        {
            get { return _CCM_CardNo; }//Get and Sets are used for getting and modifying values of Property. 
            set { _CCM_CardNo = value; }
        }

        private int _CountTotalSeat;

        public int CountTotalSeat
        {
            get { return _CountTotalSeat; }//Get and Sets are used for getting and modifying values of Property. 
            set { _CountTotalSeat = value; }
        }
        /// <summary>
        /// No initialiser, so it holds the zero value of AppShared.BookingType until set.
        /// </summary>
        private AppShared.BookingType _BTM_BookingTypeID;

        public AppShared.BookingType BTM_BookingTypeID
        {
            get { return _BTM_BookingTypeID; }//Get and Sets are used for getting and modifying values of Property. 
            set { _BTM_BookingTypeID = value; }
        }
        

        private int _PM_PickupID;

        public int PM_PickupID
        {
            get { return _PM_PickupID; }//Get and Sets are used for getting and modifying values of Property. 
            set { _PM_PickupID = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _JM_Remarks = "";

        public string JM_Remarks
        {
            get { return _JM_Remarks; }//Get and Sets are used for getting and modifying values of Property. 
            set { _JM_Remarks = value; }
        }

        /// <summary>
        /// Stored as a double, so amounts such as 0.1 are not exact. Sums and comparisons made from
        /// this value carry binary floating-point rounding.
        /// </summary>
        private double _JM_CancleAmount;

        public double JM_CancleAmount
        {
            get { return _JM_CancleAmount; }//Get and Sets are used for getting and modifying values of Property. 
            set { _JM_CancleAmount = value; }
        }


        private int _CancelType;

        public int CancelType
        {
            get { return _CancelType; }//Get and Sets are used for getting and modifying values of Property. 
            set { _CancelType = value; }
        }


        /// <summary>
        /// Also a double, with the same rounding behaviour as JM_CancleAmount. It starts at zero
        /// when not set.
        /// </summary>
        private double _JM_PayableAmount;

        public double JM_PayableAmount
        {
            get { return _JM_PayableAmount; }//Get and Sets are used for getting and modifying values of Property. 
            set { _JM_PayableAmount = value; }
        }

        private int _AM_AgentID;

        public int AM_AgentID
        {
            get { return _AM_AgentID; }//Get and Sets are used for getting and modifying values of Property. 
            set { _AM_AgentID = value; }
        }

        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        private bool _HoldMultiple;

        public bool HoldMultiple
        {
            get { return _HoldMultiple; }//Get and Sets are used for getting and modifying values of Property. 
            set { _HoldMultiple = value; }
        }

        /// <summary>
        /// No initialiser, so it stays null until set, unlike most other string fields here.
        /// </summary>
        private string _BAD_SeatNo;

        public string BAD_SeatNo
        {
            get { return _BAD_SeatNo; }//Get and Sets are used for getting and modifying values of Property. 
            set { _BAD_SeatNo = value; }
        }
        
         private int _NoOfPhoneSeat;

        public int NoOfPhoneSeat
        {
            get { return _NoOfPhoneSeat; }//Get and Sets are used for getting and modifying values of Property. 
            set { _NoOfPhoneSeat = value; }
        }

        /// <summary>
        /// Starts at zero. As an int it can hold values other than zero and one.
        /// </summary>
        private int _IsHighlightSeat = 0; 

        public int IsHighlightSeat
        {
            get { return _IsHighlightSeat; }//Get and Sets are used for getting and modifying values of Property. 
            set { _IsHighlightSeat = value; }
        }

        private int _SeatBlockType;

        public int SeatBlockType
        {
            get { return _SeatBlockType; }//Get and Sets are used for getting and modifying values of Property. 
            set { _SeatBlockType = value; }
        }
         /// <summary>
         /// FromDate and ToDate both default to DateTime.MinValue, and nothing here keeps FromDate
         /// at or before ToDate.
         /// </summary>
         private System.DateTime _FromDate;

        public System.DateTime FromDate
        {
            get { return _FromDate; }//Get and Sets are used for getting and modifying values of Property. 
            set { _FromDate = value; }
        }

        private System.DateTime _ToDate;

        public System.DateTime ToDate
        {
            get { return _ToDate; }//Get and Sets are used for getting and modifying values of Property. 
            set { _ToDate = value; }
        }

        /// <summary>
        /// No initialiser, so it stays null until assigned.
        /// </summary>
        private string _DayName;

        public string DayName
        {
            get { return _DayName; }//Get and Sets are used for getting and modifying values of Property. 
            set { _DayName = value; }
        }
        private int _TransStatus;

        public int TransStatus
        {
            get { return _TransStatus; }//Get and Sets are used for getting and modifying values of Property. 
            set { _TransStatus = value; }
        }
        
        /// <summary>
        /// No initialiser, so it stays null until assigned.
        /// </summary>
        private string _BM_BusNo;

        public string BM_BusNo
        {
            get { return _BM_BusNo; }//Get and Sets are used for getting and modifying values of Property. 
            set { _BM_BusNo = value; }
        }
       
        private int _BM_BusID;

        public int BM_BusID
        {
            get { return _BM_BusID; }//Get and Sets are used for getting and modifying values of Property. 
            set { _BM_BusID = value; }
        }




        /// <summary>
        /// No initialiser, so it stays null until assigned.
        /// </summary>
        private string _VerifyCall;

        public string VerifyCall
        {
            get { return _VerifyCall; }//Get and Sets are used for getting and modifying values of Property. 
            set { _VerifyCall = value; }
        }

        /// <summary>
        /// No initialiser, so it stays null until assigned.
        /// </summary>
        private string _TH_BlockSeatNo;

        public string TH_BlockSeatNo
        {
            get { return _TH_BlockSeatNo; }//Get and Sets are used for getting and modifying values of Property. 
            set { _TH_BlockSeatNo = value; }
        }


        /// <summary>
        /// An int flag with no initialiser, so it starts at zero.
        /// </summary>
        private int _RT_IsOneDayRoot;

        public int RT_IsOneDayRoot
        {
            get { return _RT_IsOneDayRoot; }//Get and Sets are used for getting and modifying values of Property. 
            set { _RT_IsOneDayRoot = value; }
        }
    }
}
