/*
 * Holds the parameters of one message request as a mutable bag of values. These are numeric
 * identifiers, times, flags and text pieces such as pickup names, PNR lists and manual text. The
 * constructor fills most integer properties from IntConstants.Value, each with its own fixed
 * argument, and sets most string properties to the empty string. A caller can then create an
 * instance and overwrite only the values that apply. Every property reads and writes its backing
 * field directly, with no validation, conversion or cross-check between related values.
 */
namespace BusTicket
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and usable only inside its own
    /// assembly.
    /// </summary>
    class MessageSettings
    {
        /// <summary>
        /// Each backing field is touched only by its matching property, so the setter is the only
        /// write path and the getter returns exactly what was last stored.
        /// </summary>
        int _mType;
        int _tranType;
        int _smsType;
        int _companyID;
        int _branchID;
        int _userID;
        int _hours;
        int _minutes;
        int _journeyFrom;
        int _journeyTo;
        int _routeID;
        int _routeTime;
        /// <summary>
        /// Journey date is held as text; nothing here parses or checks its format, so any string,
        /// including the empty default, is accepted.
        /// </summary>
        string _journeyStartDate;
        int _forSelectedCityOnly;
        int _adderssType;
        int _adderssID;
        /// <summary>
        /// The PNR list is a single string; this class does no splitting or separator handling on
        /// it.
        /// </summary>
        string _pnrList;
        string _manulText;
        int _oldPickupID;
        string _oldPickupName;
        string _oldPickupTime;
        int _newPickupID;
        string _newPickupName;
        string _newPickupTime;
        int _buscat;
        int _busTyp;
        int _isSameDay;
        int _isSendEmail;
        string _emailSubject;
        string _remarks;
        int _scidOld;
        int _scidNew;
        string _mobileNo;
        string _selectdPickup;

        /// <summary>
        /// Assigns defaults in field order; the strings set to "" read back as empty text rather
        /// than null. EmailSubject, Remarks, scidold, scidnew, mobileno and SelectdPickup are not
        /// assigned here, so they keep the language defaults: 0 for the ints and null for the
        /// strings.
        /// </summary>
        public MessageSettings()
        {
            // Each integer default is whatever IntConstants.Value returns for its fixed argument;
            // the argument rises by four from one property to the next, so a new property added
            // here would follow the same pattern.
            MType = IntConstants.Value(247366);
            TranType = IntConstants.Value(247370);
            SMSType = IntConstants.Value(247374);
            CM_CompanyID = IntConstants.Value(247378);
            BM_BranchID = IntConstants.Value(247382);
            UM_UserID = IntConstants.Value(247386);
            Hours = IntConstants.Value(247390);
            Minutes = IntConstants.Value(247394);
            JM_JourneyFrom = IntConstants.Value(247398);
            JM_JourneyTo = IntConstants.Value(247402);
            RM_RouteID = IntConstants.Value(247406);
            RT_Time = IntConstants.Value(247410);
            // Reading this value right after construction yields "" rather than null, unlike the
            // strings the constructor skips.
            JM_JourneyStartDate = "";
            ForSelectedCityOnly = IntConstants.Value(247414);
            AdderssType = IntConstants.Value(247418);
            AdderssID = IntConstants.Value(247422);
            PNRList = "";
            ManulText = "";
            Old_PickupID = IntConstants.Value(247426);
            Old_PickupName = "";
            Old_PickupTime = "";
            New_PickupID = IntConstants.Value(247430);
            New_PickupName = "";
            New_PickupTime = "";
            Buscat = IntConstants.Value(247434);
            BusTyp = IntConstants.Value(247438);

            // Same-day and send-email values are ints, not bools; any number stored is kept as is,
            // so the meaning of particular values lies with the code that reads them.
            PSI_IsSameDay = IntConstants.Value(247442);
            IsSendEmail = IntConstants.Value(247446);

        }

        /// <summary>
        /// MessageType
        /// </summary>
        public int MType
        {
            set { _mType = value; }
            get { return _mType; }
        }
        /// <summary>
        /// TranType
        /// </summary>
        public int TranType
        {
            set { _tranType = value; }
            get { return _tranType; }
        }
        /// <summary>
        /// SMSType
        /// </summary>
        public int SMSType
        {
            set { _smsType = value; }
            get { return _smsType; }
        }
        /// <summary>
        /// CM_CompanyID
        /// </summary>
        public int CM_CompanyID
        {
            set { _companyID = value; }
            get { return _companyID; }
        }
        /// <summary>
        /// BM_BranchID
        /// </summary>
        public int BM_BranchID
        {
            set { _branchID = value; }
            get { return _branchID; }
        }
        /// <summary>
        /// UM_UserID
        /// </summary>
        public int UM_UserID
        {
            set { _userID = value; }
            get { return _userID; }
        }
        /// <summary>
        /// Hours
        /// </summary>
        public int Hours
        {
            // Hours and Minutes are separate ints with no range check; a value such as 25 or 75 is
            // stored and returned unchanged.
            set { _hours = value; }
            get { return _hours; }
        }
        /// <summary>
        /// Minutes
        /// </summary>
        public int Minutes
        {
            set { _minutes = value; }
            get { return _minutes; }
        }
        /// <summary>
        /// JM_JourneyFrom
        /// </summary>
        public int JM_JourneyFrom
        {
            set { _journeyFrom = value; }
            get { return _journeyFrom; }
        }
        /// <summary>
        /// JM_JourneyTo
        /// </summary>
        public int JM_JourneyTo
        {
            set { _journeyTo = value; }
            get { return _journeyTo; }
        }
        /// <summary>
        /// RM_RouteID
        /// </summary>
        public int RM_RouteID
        {
            set { _routeID = value; }
            get { return _routeID; }
        }
        /// <summary>
        /// RT_Time
        /// </summary>
        public int RT_Time
        {
            set { _routeTime = value; }
            get { return _routeTime; }
        }
        /// <summary>
        /// JM_JourneyStartDate
        /// </summary>
        public string JM_JourneyStartDate
        {
            set { _journeyStartDate = value; }
            get { return _journeyStartDate; }
        }
        /// <summary>
        /// ForSelectedCityOnly
        /// </summary>
        public int ForSelectedCityOnly
        {
            // Also an int, so any value passes through; no mapping to true or false happens here.
            set { _forSelectedCityOnly = value; }
            get { return _forSelectedCityOnly; }
        }
        /// <summary>
        /// AdderssType
        /// </summary>
        public int AdderssType
        {
            set { _adderssType = value; }
            get { return _adderssType; }
        }
        /// <summary>
        /// AdderssID
        /// </summary>
        public int AdderssID
        {
            set { _adderssID = value; }
            get { return _adderssID; }
        }
        /// <summary>
        /// PNRList
        /// </summary>
        public string PNRList
        {
            set { _pnrList = value; }
            get { return _pnrList; }
        }
        /// <summary>
        /// ManulText
        /// </summary>
        public string ManulText
        {
            set { _manulText = value; }
            get { return _manulText; }
        }
        /// <summary>
        /// Old_PickupID
        /// </summary>
        public int Old_PickupID
        {
            // Old and new pickups are stored as parallel sets of ID, name and time; nothing keeps
            // the ID in step with the name or time, so a caller changing one must set the others
            // itself.
            set { _oldPickupID = value; }
            get { return _oldPickupID; }
        }
        /// <summary>
        /// Old_PickupName
        /// </summary>
        public string Old_PickupName
        {
            set { _oldPickupName = value; }
            get { return _oldPickupName; }
        }
        /// <summary>
        /// Old_PickupTime
        /// </summary>
        public string Old_PickupTime
        {
            set { _oldPickupTime = value; }
            get { return _oldPickupTime; }
        }
        /// <summary>
        /// New_PickupID
        /// </summary>
        public int New_PickupID
        {
            // The new pickup ID is independent of New_PickupName and New_PickupTime, just as on
            // the old side.
            set { _newPickupID = value; }
            get { return _newPickupID; }
        }
        /// <summary>
        /// New_PickupName
        /// </summary>
        public string New_PickupName
        {
            set { _newPickupName = value; }
            get { return _newPickupName; }
        }
        /// <summary>
        /// New_PickupTime
        /// </summary>
        public string New_PickupTime
        {
            set { _newPickupTime = value; }
            get { return _newPickupTime; }
        }
        /// <summary>
        /// Buscat
        /// </summary>
        public int Buscat
        {
            set { _buscat = value; }
            get { return _buscat; }
        }
        /// <summary>
        /// BusTyp
        /// </summary>
        public int BusTyp
        {
            set { _busTyp = value; }
            get { return _busTyp; }
        }
        /// <summary>
        /// PSI_IsSameDay
        /// </summary>
        public int PSI_IsSameDay
        {
            set { _isSameDay = value; }
            get { return _isSameDay; }
        }
        /// <summary>
        /// IsSendEmail
        /// </summary>
        public int IsSendEmail
        {
            set { _isSendEmail = value; }
            get { return _isSendEmail; }
        }
        /// <summary>
        /// EmailSubject
        /// </summary>
        public string EmailSubject
        {
            // Not initialised by the constructor, so it reads null until a caller sets it.
            set { _emailSubject = value; }
            get { return _emailSubject; }
        }
        /// <summary>
        /// Remarks
        /// </summary>
        public string Remarks
        {
            // Remarks likewise starts as null rather than empty text.
            set { _remarks = value; }
            get { return _remarks; }
        }
        /// <summary>
        /// scidold
        /// </summary>
        public int scidold
        {
            // scidold and scidnew start at 0, since the constructor does not assign them.
            set { _scidOld = value; }
            get { return _scidOld; }
        }
        /// <summary>
        /// scidnew
        /// </summary>
        public int scidnew
        {
            set { _scidNew = value; }
            get { return _scidNew; }
        }
        /// <summary>
        /// mobileno
        /// </summary>
        public string mobileno
        {
            // The mobile number is plain text with no format check and starts as null after
            // construction.
            set { _mobileNo = value; }
            get { return _mobileNo; }
        }
        /// <summary>
        /// SelectdPickup
        /// </summary>
        public string SelectdPickup
        {
            // Starts as null after construction; it is a string kept apart from the Old_ and New_
            // pickup properties, with no link maintained between them.
            set { _selectdPickup = value; }
            get { return _selectdPickup; }
        }

    }
}
