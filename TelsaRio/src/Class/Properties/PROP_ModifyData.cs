/*
 * Carries a large set of related values in one mutable object: route, time and company IDs,
 * booking and agent types, amounts, payment and card data, agent and branch ticket data, per-class
 * seat rates and quantities, passenger contact text, OtherCompany lookup tables with a chosen ID
 * and name for each, and tax, wallet, GST and extra-charge values. Each public property reads or
 * writes its own private field with no check, conversion or side effect. Any value, including
 * negative numbers and null, is kept exactly as given, and no property changes another. The
 * constructor sets most text fields to empty strings, sets the agent type and seeds the journey
 * date; all other fields keep their type defaults until a caller assigns them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using static TelsaRio.AppShared;

namespace TelsaRio.Class.Properties
{
    /// <summary>
    /// A class, not a struct, so every holder of the same instance sees each property change at
    /// once; copying the reference does not copy the values.
    /// </summary>
    public class PROP_ModifyData
    {
        /// <summary>
        /// Int fields with no assignment in the constructor, like this one, start at 0, so reading
        /// the property cannot tell an ID that was never set from an ID of 0.
        /// </summary>
        int _MainArragementID;
        int _RTM_FromCityID;
        int _RTM_ToCityID;
        int _RM_RouteID;
        int _RT_RouteTimeID;
        int _CM_CompanyID;
        int _CM_CompanyID_BookedBY;
        /// <summary>
        /// Typed as object rather than DateTime, so it accepts a value of any type. The constructor
        /// seeds it with the boxed enum member SqlDbType.DateTime, so code that casts it to
        /// DateTime needs a real date to have been assigned first.
        /// </summary>
        object _JM_JourneyStartDate;
        string _JM_JourneyStartTime;
        string _JM_JourneyCityTime;
        /// <summary>
        /// The constructor does not set this field, so it starts at default(BookingType): the
        /// member whose underlying value is 0, or plain 0 if the enum has no such member.
        /// </summary>
        BookingType _BTM_BookingTypeID;
        /// <summary>
        /// Unlike the booking type, this starts at AgentType.General, which the constructor sets
        /// explicitly.
        /// </summary>
        AgentType _CAM_IsOnline;
        /// <summary>
        /// Money is held as double, so sums can carry binary rounding error; for example 0.1 + 0.2
        /// yields 0.30000000000000004, not 0.3.
        /// </summary>
        double _JM_PayableAmount;
        double _JM_OriginalTotalPayable;
        double _PAD_PendingAmount;
        int _JM_PNRNO;
        int _PM_PaymentMode;
        int _ABI_AgentCityID;
        int _AM_AgentID;
        /// <summary>
        /// The constructor sets this ticket-number string to an empty string, so it reads as ""
        /// rather than null before it is assigned.
        /// </summary>
        string _ABI_AgentTicketNo;
        int _ABI_NetRate;
        int _BBI_BM_BranchID;
        int _BBI_UM_UserID;
        string _BBI_TicketNo;
        int _GTM_GuestTypeID;
        string _PH_CardID;
        int _PH_TransStatus;
        string _PH_CardHolderName;
        int _PM_PickupID;
        int _DM_DropID;
        /// <summary>
        /// The six rates and six quantities below are stored independently. Nothing here multiplies
        /// them or feeds them into JM_PayableAmount, so callers must keep totals consistent
        /// themselves.
        /// </summary>
        double _RM_ACSeatRate;
        double _RM_ACSleeperRate;
        double _RM_ACSlumberRate;
        double _RM_NonACSeatRate;
        double _RM_NonACSleeperRate;
        double _RM_NonACSlumberRate;
        int _RM_ACSeatQuantity;
        int _RM_ACSleeperQuantity;
        int _RM_ACSlumberQuantity;
        int _RM_NonACSeatQuantity;
        int _RM_NonACSleeperQuantity;
        int _RM_NonACSlumberQuantity;
        int _BM_BranchID;
        int _UM_UserID;
        string _JM_Phone1;
        string _JM_Phone2;
        string _JM_PassengerName;
        int _JM_TotalPassengers;
        /// <summary>
        /// The constructor leaves this field alone, so it starts as null, while the phone, remarks
        /// and passenger-name strings start as "".
        /// </summary>
        string _JM_EmailID;
        string _JM_Remarks;
        int _JM_IsTicketPrint;
        int _JM_ChartFinish;
        int _RouteIDTimeID;
        /// <summary>
        /// Starts as false until assigned.
        /// </summary>
        bool _IsPrepaidBranch_PNRNo;

        /// <summary>
        /// Each OtherCompany group pairs a DataTable with a selected ID and name. They are stored
        /// separately, so assigning a table neither checks nor resets the ID and name against its
        /// rows.
        /// </summary>
        DataTable _OtherCompany_tblAgentQuotaCity;
        int _OtherCompany_AgentQuotaCityID;
        /// <summary>
        /// This name and _OtherCompany_AgentQuotaName are not set in the constructor, so they start
        /// as null, while the other OtherCompany name and ticket strings start as "".
        /// </summary>
        string _OtherCompany_AgentQuotaCityName;

        DataTable _OtherCompany_tblAgentQuota;
        int _OtherCompany_AgentQuotaNameID;
        string _OtherCompany_AgentQuotaName;

        DataTable _OtherCompany_tblAgentCity;
        int _OtherCompany_AgentCityID;
        string _OtherCompany_AgentCityName;

        DataTable _OtherCompany_tblAgent;
        int _OtherCompany_AgentID;
        string _OtherCompany_AgentName;
        string _OtherCompany_AgentTicketNo;

        DataTable _OtherCompany_tblBranchUser;
        int _OtherCompany_BranchUserID;
        string _OtherCompany_BranchUserName;

        DataTable _OtherCompany_tblBranch;
        int _OtherCompany_BranchID;
        string _OtherCompany_BranchName;
        string _OtherCompany_BranchTicketNo;

        DataTable _OtherCompany_tblGuestType;
        int _OtherCompany_GuestTypeID;
        string _OtherCompany_GuestTypeName;
        /// <summary>
        /// Int field that starts at 0; the property accepts any int, not only 0 or 1.
        /// </summary>
        int _JM_IsIncludeTax;
        double _ServiceTaxAmount;

        double _JM_RoundUp;
        /// <summary>
        /// This string and the wallet, GST, special-remarks and guest-ID strings after it are not
        /// initialised, so each starts as null.
        /// </summary>
        string _OnlineWalletOrderNo;
        int _WCM_ID;
        string _WCM_CompanyName;
        string _WCD_WalletKey;
        double _JM_MagicBoxCharges;
        int _GST_StateID;
        string _GST_RegNo;
        string _GST_RegName;
        int _IsBalanceDeduct;
        double _JM_InsuranceCharges;
        int _PSI_IsSameDay;
        string _JM_SpecialRemarks;
        int _JM_ISQRCode;
        string _GTB_GuestID;
        double _JP_Amount;

        /// <summary>
        /// Sets text fields to "" so that string operations on them work before any assignment. It
        /// also fixes the agent type and the journey-date seed. Fields not listed here keep their
        /// type defaults.
        /// </summary>
        public PROP_ModifyData()
        {
            _JM_Remarks = "";
            _JM_Phone1 = "";
            _JM_Phone2 = "";
            _PH_CardHolderName = "";
            _PH_CardID = "";
            _ABI_AgentTicketNo = "";
            _JM_JourneyCityTime = "";
            _JM_JourneyStartTime = "";
            _JM_PassengerName = "";
            _BBI_TicketNo = "";
            // Stores the boxed enum value SqlDbType.DateTime in the object field, not a date.
            _JM_JourneyStartDate = SqlDbType.DateTime;
            // Overrides the enum's zero default for the agent type.
            _CAM_IsOnline = AgentType.General;

            // Only these five OtherCompany names and two ticket numbers get "" here; the two quota
            // names stay null.
            _OtherCompany_AgentCityName = "";
            _OtherCompany_AgentName = "";
            _OtherCompany_AgentTicketNo = "";
            _OtherCompany_BranchName = "";
            _OtherCompany_BranchUserName = "";
            _OtherCompany_BranchTicketNo = "";
            _OtherCompany_GuestTypeName = "";
        }
        #region Property Members.....
        /// <summary>
        /// Every property in this region is a direct pass-through to its field. Getting a value
        /// returns exactly what was last set, or the default from the field or constructor.
        /// </summary>
        public int MainArragementID
        {
            get { return _MainArragementID; }
            set { _MainArragementID = value; }
        }
        public int RTM_FromCityID
        {
            get { return _RTM_FromCityID; }
            set { _RTM_FromCityID = value; }
        }
        public int RTM_ToCityID
        {
            get { return _RTM_ToCityID; }
            set { _RTM_ToCityID = value; }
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

        public int CM_CompanyID
        {
            get { return _CM_CompanyID; }
            set { _CM_CompanyID = value; }
        }
        public int CM_CompanyID_BookedBY
        {
            get { return _CM_CompanyID_BookedBY; }
            set { _CM_CompanyID_BookedBY = value; }
        }
        /// <summary>
        /// Returns object, so a caller reading this before any assignment gets the boxed
        /// SqlDbType.DateTime seed rather than a date.
        /// </summary>
        public object JM_JourneyStartDate
        {
            get { return _JM_JourneyStartDate; }
            set { _JM_JourneyStartDate = value; }
        }
        public string JM_JourneyStartTime
        {
            get { return _JM_JourneyStartTime; }
            set { _JM_JourneyStartTime = value; }
        }
        public string JM_JourneyCityTime
        {
            get { return _JM_JourneyCityTime; }
            set { _JM_JourneyCityTime = value; }
        }

        /// <summary>
        /// Returns the BookingType zero default until assigned, because the constructor does not
        /// set it.
        /// </summary>
        public BookingType BTM_BookingTypeID
        {
            get { return _BTM_BookingTypeID; }
            set { _BTM_BookingTypeID = value; }
        }
        public AgentType CAM_IsOnline
        {
            get { return _CAM_IsOnline; }
            set { _CAM_IsOnline = value; }
        }
        /// <summary>
        /// Is not derived from rates and quantities. For example, setting RM_ACSeatQuantity to 2
        /// and RM_ACSeatRate to 500 leaves this at whatever value was last set, which is 0 by
        /// default.
        /// </summary>
        public double JM_PayableAmount
        {
            get { return _JM_PayableAmount; }
            set { _JM_PayableAmount = value; }
        }
        public double JM_OriginalTotalPayable
        {
            get { return _JM_OriginalTotalPayable; }
            set { _JM_OriginalTotalPayable = value; }
        }
        /// <summary>
        /// A separate double that nothing in the class keeps in step with JM_PayableAmount or
        /// JM_OriginalTotalPayable.
        /// </summary>
        public double PAD_PendingAmount
        {
            get { return _PAD_PendingAmount; }
            set { _PAD_PendingAmount = value; }
        }
        public int JM_PNRNO
        {
            get { return _JM_PNRNO; }
            set { _JM_PNRNO = value; }
        }
        public int PM_PaymentMode
        {
            get { return _PM_PaymentMode; }
            set { _PM_PaymentMode = value; }
        }
        public int ABI_AgentCityID
        {
            get { return _ABI_AgentCityID; }
            set { _ABI_AgentCityID = value; }
        }
        public int AM_AgentID
        {
            get { return _AM_AgentID; }
            set { _AM_AgentID = value; }
        }
        public string ABI_AgentTicketNo
        {
            get { return _ABI_AgentTicketNo; }
            set { _ABI_AgentTicketNo = value; }
        }
        public int ABI_NetRate
        {
            get { return _ABI_NetRate; }
            set { _ABI_NetRate = value; }
        }

        public int BBI_BM_BranchID
        {
            get { return _BBI_BM_BranchID; }
            set { _BBI_BM_BranchID = value; }
        }
        public int BBI_UM_UserID
        {
            get { return _BBI_UM_UserID; }
            set { _BBI_UM_UserID = value; }
        }
        public string BBI_TicketNo
        {
            get { return _BBI_TicketNo; }
            set { _BBI_TicketNo = value; }
        }
        public int GTM_GuestTypeID
        {
            get { return _GTM_GuestTypeID; }
            set { _GTM_GuestTypeID = value; }
        }

        /// <summary>
        /// Declared as String, which is the same type as string (System.String); it starts as "".
        /// </summary>
        public String PH_CardID
        {
            get { return _PH_CardID; }
            set { _PH_CardID = value; }
        }
        public int PH_TransStatus
        {
            get { return _PH_TransStatus; }
            set { _PH_TransStatus = value; }
        }
        public string PH_CardHolderName
        {
            get { return _PH_CardHolderName; }
            set { _PH_CardHolderName = value; }
        }
        public int PM_PickupID
        {
            get { return _PM_PickupID; }
            set { _PM_PickupID = value; }
        }
        public int DM_DropID
        {
            get { return _DM_DropID; }
            set { _DM_DropID = value; }
        }
        /// <summary>
        /// Rates accept any double, including negative values or NaN, because the setter does no
        /// check.
        /// </summary>
        public double RM_ACSeatRate
        {
            get { return _RM_ACSeatRate; }
            set { _RM_ACSeatRate = value; }
        }
        public double RM_ACSleeperRate
        {
            get { return _RM_ACSleeperRate; }
            set { _RM_ACSleeperRate = value; }
        }
        public double RM_ACSlumberRate
        {
            get { return _RM_ACSlumberRate; }
            set { _RM_ACSlumberRate = value; }
        }
        public double RM_NonACSeatRate
        {
            get { return _RM_NonACSeatRate; }
            set { _RM_NonACSeatRate = value; }
        }
        public double RM_NonACSleeperRate
        {
            get { return _RM_NonACSleeperRate; }
            set { _RM_NonACSleeperRate = value; }
        }
        public double RM_NonACSlumberRate
        {
            get { return _RM_NonACSlumberRate; }
            set { _RM_NonACSlumberRate = value; }
        }
        /// <summary>
        /// Quantities start at 0, so a multiplication done elsewhere gives 0 for any class whose
        /// quantity was never set.
        /// </summary>
        public int RM_ACSeatQuantity
        {
            get { return _RM_ACSeatQuantity; }
            set { _RM_ACSeatQuantity = value; }
        }
        public int RM_ACSleeperQuantity
        {
            get { return _RM_ACSleeperQuantity; }
            set { _RM_ACSleeperQuantity = value; }
        }
        public int RM_ACSlumberQuantity
        {
            get { return _RM_ACSlumberQuantity; }
            set { _RM_ACSlumberQuantity = value; }
        }
        public int RM_NonACSeatQuantity
        {
            get { return _RM_NonACSeatQuantity; }
            set { _RM_NonACSeatQuantity = value; }
        }
        public int RM_NonACSleeperQuantity
        {
            get { return _RM_NonACSleeperQuantity; }
            set { _RM_NonACSleeperQuantity = value; }
        }
        public int RM_NonACSlumberQuantity
        {
            get { return _RM_NonACSlumberQuantity; }
            set { _RM_NonACSlumberQuantity = value; }
        }
        public int BM_BranchID
        {
            get { return _BM_BranchID; }
            set { _BM_BranchID = value; }
        }
        public int UM_UserID
        {
            get { return _UM_UserID; }
            set { _UM_UserID = value; }
        }
        public string JM_Phone1
        {
            get { return _JM_Phone1; }
            set { _JM_Phone1 = value; }
        }
        public string JM_Phone2
        {
            get { return _JM_Phone2; }
            set { _JM_Phone2 = value; }
        }
        public string JM_PassengerName
        {
            get { return _JM_PassengerName; }
            set { _JM_PassengerName = value; }
        }
        public int JM_TotalPassengers
        {
            get { return _JM_TotalPassengers; }
            set { _JM_TotalPassengers = value; }
        }

        /// <summary>
        /// Returns null until set, unlike JM_Phone1, JM_Phone2 and JM_Remarks, which return "".
        /// </summary>
        public string JM_EmailID
        {
            get { return _JM_EmailID; }
            set { _JM_EmailID = value; }
        }
        public string JM_Remarks
        {
            get { return _JM_Remarks; }
            set { _JM_Remarks = value; }
        }
        public int JM_IsTicketPrint
        {
            get { return _JM_IsTicketPrint; }
            set { _JM_IsTicketPrint = value; }
        }
        public int JM_ChartFinish
        {
            get { return _JM_ChartFinish; }
            set { _JM_ChartFinish = value; }
        }
        public int RouteIDTimeID
        {
            get { return _RouteIDTimeID; }
            set { _RouteIDTimeID = value; }
        }
        /// <summary>
        /// Returns false until a caller sets it.
        /// </summary>
        public bool IsPrepaidBranch_PNRNo
        {
            get { return _IsPrepaidBranch_PNRNo; }
            set { _IsPrepaidBranch_PNRNo = value; }
        }


        /// <summary>
        /// Stores and returns the same DataTable reference it is given. Rows added to or removed
        /// from that table by any holder are visible through this property, and it returns null
        /// until assigned.
        /// </summary>
        public DataTable OtherComapany_tblAgentQuotaCity
        {
            get { return _OtherCompany_tblAgentQuotaCity; }
            set { _OtherCompany_tblAgentQuotaCity = value; }
        }
        public int OtherCompany_AgentQuotaCityID
        {
            get { return _OtherCompany_AgentQuotaCityID; }
            set { _OtherCompany_AgentQuotaCityID = value; }
        }
        /// <summary>
        /// Returns null until set, because the constructor gives this name no empty-string default.
        /// </summary>
        public string OtherCompany_AgentQuotaCityName
        {
            get { return _OtherCompany_AgentQuotaCityName; }
            set { _OtherCompany_AgentQuotaCityName = value; }
        }

        public DataTable OtherComapany_tblAgentQuota
        {
            get { return _OtherCompany_tblAgentQuota; }
            set { _OtherCompany_tblAgentQuota = value; }
        }
        public int OtherCompany_AgentQuotaNameID
        {
            get { return _OtherCompany_AgentQuotaNameID; }
            set { _OtherCompany_AgentQuotaNameID = value; }
        }
        /// <summary>
        /// Also returns null until set, like OtherCompany_AgentQuotaCityName.
        /// </summary>
        public string OtherCompany_AgentQuotaName
        {
            get { return _OtherCompany_AgentQuotaName; }
            set { _OtherCompany_AgentQuotaName = value; }
        }

        public DataTable OtherComapany_tblAgentCity
        {
            get { return _OtherCompany_tblAgentCity; }
            set { _OtherCompany_tblAgentCity = value; }
        }
        public int OtherCompany_AgentCityID
        {
            get { return _OtherCompany_AgentCityID; }
            set { _OtherCompany_AgentCityID = value; }
        }
        public string OtherCompany_AgentCityName
        {
            get { return _OtherCompany_AgentCityName; }
            set { _OtherCompany_AgentCityName = value; }
        }

        /// <summary>
        /// Changing this table does not update OtherCompany_AgentID or OtherCompany_AgentName; a
        /// caller must assign all three.
        /// </summary>
        public DataTable OtherComapany_tblAgent
        {
            get { return _OtherCompany_tblAgent; }
            set { _OtherCompany_tblAgent = value; }
        }
        public int OtherCompany_AgentID
        {
            get { return _OtherCompany_AgentID; }
            set { _OtherCompany_AgentID = value; }
        }
        public string OtherCompany_AgentName
        {
            get { return _OtherCompany_AgentName; }
            set { _OtherCompany_AgentName = value; }
        }
        /// <summary>
        /// Starts as "", so a blank agent ticket number and an unset one read the same.
        /// </summary>
        public string OtherCompany_AgentTicketNo
        {
            get { return _OtherCompany_AgentTicketNo; }
            set { _OtherCompany_AgentTicketNo = value; }
        }

        public DataTable OtherComapany_tblBranchUser
        {
            get { return _OtherCompany_tblBranchUser; }
            set { _OtherCompany_tblBranchUser = value; }
        }
        public int OtherCompany_BranchUserID
        {
            get { return _OtherCompany_BranchUserID; }
            set { _OtherCompany_BranchUserID = value; }
        }
        public string OtherCompany_BranchUserName
        {
            get { return _OtherCompany_BranchUserName; }
            set { _OtherCompany_BranchUserName = value; }
        }

        public DataTable OtherComapany_tblBranch
        {
            get { return _OtherCompany_tblBranch; }
            set { _OtherCompany_tblBranch = value; }
        }
        public int OtherCompany_BranchID
        {
            get { return _OtherCompany_BranchID; }
            set { _OtherCompany_BranchID = value; }
        }
        public string OtherCompany_BranchName
        {
            get { return _OtherCompany_BranchName; }
            set { _OtherCompany_BranchName = value; }
        }
        public string OtherCompany_BranchTicketNo
        {
            get { return _OtherCompany_BranchTicketNo; }
            set { _OtherCompany_BranchTicketNo = value; }
        }

        /// <summary>
        /// The guest-type group follows the same pattern: a table, an ID that starts at 0, and a
        /// name that starts as "".
        /// </summary>
        public DataTable OtherComapany_tblGuestType
        {
            get { return _OtherCompany_tblGuestType; }
            set { _OtherCompany_tblGuestType = value; }
        }
        public int OtherCompany_GuestTypeID
        {
            get { return _OtherCompany_GuestTypeID; }
            set { _OtherCompany_GuestTypeID = value; }
        }
        public string OtherCompany_GuestTypeName
        {
            get { return _OtherCompany_GuestTypeName; }
            set { _OtherCompany_GuestTypeName = value; }
        }
        /// <summary>
        /// Int that starts at 0; the setter accepts any int value.
        /// </summary>
        public int JM_IsIncludeTax
        {
            get { return _JM_IsIncludeTax; }
            set { _JM_IsIncludeTax = value; }
        }
        public double ServiceTaxAmount
        {
            get { return _ServiceTaxAmount; }
            set { _ServiceTaxAmount = value; }
        }
        /// <summary>
        /// A separate double; the class does no rounding and never applies it to JM_PayableAmount.
        /// </summary>
        public double JM_RoundUp
        {
            get { return _JM_RoundUp; }
            set { _JM_RoundUp = value; }
        }
        /// <summary>
        /// Returns null until set, so string operations on it before assignment throw
        /// NullReferenceException.
        /// </summary>
        public string OnlineWalletOrderNo
        {
            get { return _OnlineWalletOrderNo; }
            set { _OnlineWalletOrderNo = value; }
        }

        public int WCM_ID
        {
            get { return _WCM_ID; }
            set { _WCM_ID = value; }
        }
        public string WCM_CompanyName
        {
            get { return _WCM_CompanyName; }
            set { _WCM_CompanyName = value; }
        }
        /// <summary>
        /// Like WCM_CompanyName, returns null until set.
        /// </summary>
        public string WCD_WalletKey
        {
            get { return _WCD_WalletKey; }
            set { _WCD_WalletKey = value; }
        }
        public double JM_MagicBoxCharges
        {
            get { return _JM_MagicBoxCharges; }
            set { _JM_MagicBoxCharges = value; }
        }
        public int GST_StateID
        {
            get { return _GST_StateID; }
            set { _GST_StateID = value; }
        }
        public string GST_RegNo
        {
            get { return _GST_RegNo; }
            set { _GST_RegNo = value; }
        }
        public string GST_RegName
        {
            get { return _GST_RegName; }
            set { _GST_RegName = value; }
        }

        /// <summary>
        /// Int that starts at 0, with no range check on assignment.
        /// </summary>
        public int IsBalanceDeduct
        {
            get { return _IsBalanceDeduct; }
            set { _IsBalanceDeduct = value; }
        }
        public double JM_InsuranceCharges
        {
            get { return _JM_InsuranceCharges; }
            set { _JM_InsuranceCharges = value; }
        }
        public int PSI_IsSameDay
        {
            get { return _PSI_IsSameDay; }
            set { _PSI_IsSameDay = value; }
        }
        /// <summary>
        /// Returns null until set, unlike JM_Remarks, which starts as "".
        /// </summary>
        public string JM_SpecialRemarks
        {
            get { return _JM_SpecialRemarks; }
            set { _JM_SpecialRemarks = value; }
        }
        public int JM_ISQRCode
        {
            get { return _JM_ISQRCode; }
            set { _JM_ISQRCode = value; }
        }
        public string GTB_GuestID
        {
            get { return _GTB_GuestID; }
            set { _GTB_GuestID = value; }
        }
        /// <summary>
        /// Double that starts at 0 and is not tied to any other amount in this class.
        /// </summary>
        public double JP_Amount
        {
            get { return _JP_Amount; }
            set { _JP_Amount = value; }
        }
        #endregion
    }
}
