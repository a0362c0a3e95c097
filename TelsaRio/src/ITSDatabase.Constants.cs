/*
 * Gathers the fixed text and numbers that the ITSDatabase files hand to SQL Server or write to the
 * error log: stored procedure names, parameter names, log tags, retry limits and resource-file
 * keys. ITSDatabase keeps private copies of its own, while the public classes DBParam,
 * ITSDBProcedures and ITSDBConstant serve the other ITSDatabase files. The same parameter text,
 * such as "@CM_CompanyID", is declared in three places, so a change in one leaves the others as
 * they were. Nothing here is written at run time, and ResourceNumbers.GetInt and
 * ITSEncryption.Decrypt return a fixed result whatever they are given.
 */
namespace TelsaRio
{
    // Names that the ITSDatabase files use for their procedures, parameters and log tags. Each
    // procedure and parameter is named as its caller names it (the member or the column it carries).

    public static partial class ITSDatabase
    {
        // Log text pieces of ITSDatabase.Connection.cs: "E:" + statement + "||" + message.
        private const string ErrorText = "E:";
        /// <summary>
        /// The carriage return after "E:" puts the failing statement's text at the start of a new
        /// line in the log; GetDataTable and GetDataSet in ITSDatabase.Execute.cs use this form,
        /// while ExecuteCommand writes a plain "E:" as a literal.
        /// </summary>
        private const string ErrorChr13 = "E:\r";
        /// <summary>
        /// Separates the statement from the exception message in a log entry; for example, a failed
        /// fill of BOOK_TICKET is logged as "E:", a carriage return, then "BOOK_TICKET||" followed
        /// by the message text.
        /// </summary>
        private const string ErrorMessage = "||";

        /// <summary>Retries after a failed call in ITSDatabase.BookingChartData.cs.</summary>
        private const int Retry_DBCall = 3;

        /// <summary>
        /// The numbers stored in the program's resource file under ResourcefileConstants' keys. That
        /// file is not part of the sources, so every number reads as 0.
        /// </summary>
        private static readonly ResourceNumbers resourceManager = new ResourceNumbers();

        /// <summary>
        /// GetInt ignores the key it is passed, so reads through resourceManager need no resource
        /// file to be present and give the same result for an unknown key as for a known one.
        /// </summary>
        private sealed class ResourceNumbers
        {
            public int GetInt(string key) => 0;
        }

        // Procedure and parameter names of InsertAgentQuota (ITSDatabase.AgentQuota.cs).
        private const string STR_PROC_BOOK_TICKET = "BOOK_TICKET";
        /// <summary>
        /// Each parameter name keeps the leading "@" that SqlClient and SQL Server expect, and it
        /// must match a parameter that BOOK_TICKET declares; a name the procedure does not declare
        /// makes the call fail with a SqlException instead of being ignored.
        /// </summary>
        private const string STR_PROC_BOOK_TICKET_COMPANY_ID = "@CM_CompanyID";
        private const string STR_PROC_BOOK_TICKET_BRANCH_ID = "@BM_BranchID";
        private const string STR_PROC_BOOK_TICKET_USER_ID = "@UM_UserID";
        private const string STR_PROC_BOOK_TICKET_ROUTE_ID = "@RM_RouteID";
        private const string STR_PROC_BOOK_TICKET_ROUTE_TIME_ID = "@RT_RouteTimeID";
        private const string STR_PROC_BOOK_TICKET_JOURNEY_START_DATE = "@JM_JourneyStartDate";
        private const string STR_PROC_BOOK_TICKET_QUOTA_END_DATE = "@QuotaEndDate";
        private const string STR_PROC_BOOK_TICKET_AGENT_CITY_ID = "@ABI_AgentCityID";
        /// <summary>
        /// This is the same text as DBParam.InOutPara.AM_AgentID, but the two constants are
        /// separate, so renaming the parameter in the procedure means updating both.
        /// </summary>
        private const string STR_PROC_BOOK_TICKET_AGENT_ID = "@AM_AgentID";
        private const string STR_PROC_BOOK_TICKET_SEAT_LIST = "@JM_SeatList";
        private const string STR_PROC_BOOK_TICKET_FROM_CITY_ID = "@RTM_FromCityID";
        private const string STR_PROC_BOOK_TICKET_TO_CITY_ID = "@RTM_ToCityID";
        private const string STR_PROC_BOOK_TICKET_PASSENGER_NAME = "@JM_PassengerName";
        private const string STR_PROC_BOOK_TICKET_JOURNEY_STATUS = "@JM_TicketStatus";
        /// <summary>
        /// Belongs to the same BOOK_TICKET call as the names around it, even though its constant
        /// name lacks the STR_PROC_BOOK_TICKET prefix.
        /// </summary>
        private const string STR_PROC_AUTO_INSERT_QUOTA = "@IsAutoInsertQuota";
        private const string STR_PROC_BOOK_TICKET_PICKUP_ID = "@PM_PickupID";
        private const string STR_PROC_BOOK_TICKET_LICENSE_ID = "@LicenseID";
        private const string STR_PROC_BOOK_TICKET_PARA_CLIENT_VERSION = "@ClientVersion";
        private const string STR_PROC_BOOK_TICKET_AVAILABLE_QUOTA = "@AvailableQuota";
        private const string STR_PROC_BOOK_TICKET_ArrangementNo = "@ArrangementNo";
    }

    /// <summary>Parameter names of ITSDatabase.FuelDetails.cs.</summary>
    public static class DBParam
    {
        /// <summary>
        /// Holds names that a procedure reads as input; Output and InOutPara below hold the names
        /// whose SqlParameter direction must be set to Output or InputOutput, as the two
        /// AddOutParameter overloads in ITSDatabase.Execute.cs do.
        /// </summary>
        public static class Input
        {
            public const string Company_id = "@CM_CompanyID";
            public const string Branch_Id = "@BM_BranchID";
            public const string Branch_User_Id = "@BUM_BranchUserID";
            public const string CAM_IsOnline = "@CAM_IsOnline";
            public const string CM_CityID = "@CM_CityID";
            public const string IsInternalUpdate = "@IsInternalUpdate";
            public const string JRN_BusNo = "@JRN_BusNo";
            public const string JRN_JourneyDate = "@JRN_JourneyDate";
            public const string PM_IsActive = "@PM_IsActive";
            public const string PM_PumpID = "@PM_PumpID";
            public const string RM_RouteID = "@RM_RouteID";
            public const string RT_RouteTimeID = "@RT_RouteTimeID";
            public const string BM_BusID = "@BM_BusID";
            public const string ScheduleID = "@ScheduleID";
            public const string TransactionType = "@TransactionType";
            public const string BFM_ID = "@BFM_ID";
            /// <summary>
            /// Differs from BFM_ID only by its trailing s, and both must be kept exactly as
            /// written, since a procedure knows only the names it declares.
            /// </summary>
            public const string BFM_IDs = "@BFM_IDs";
            public const string BFM_Amount = "@BFM_Amount";
            public const string BFM_Average = "@BFM_Average";
            public const string BFM_BS_ScheduleDate = "@BFM_BS_ScheduleDate";
            public const string BFM_BillDate = "@BFM_BillDate";
            public const string BFM_BillNo = "@BFM_BillNo";
            public const string BFM_CurrentKM = "@BFM_CurrentKM";
            public const string BFM_Diff = "@BFM_Diff";
            public const string BFM_Driver = "@BFM_Driver";
            public const string BFM_DriverName = "@BFM_DriverName";
            public const string BFM_FuelLtr = "@BFM_FuelLtr";
            public const string BFM_IsActive = "@BFM_IsActive";
            public const string BFM_LastKM = "@BFM_LastKM";
            public const string BFM_Rate = "@BFM_Rate";
            public const string BFM_Remarks = "@BFM_Remarks";
            public const string BFM_RouteName = "@BFM_RouteName";
            public const string BFM_RouteRemarks = "@BFM_RouteRemarks";
            public const string BFM_RouteTime = "@BFM_RouteTime";
            public const string BFM_Trip = "@BFM_Trip";
            public const string BFM_Driver1ID = "@BFM_Driver1ID";
        }

        public static class Output
        {
            /// <summary>
            /// The value is read back after the call; when it is added through AddOutParameter, the
            /// size of -1 lets a status message of any length return without being cut.
            /// </summary>
            public const string StatusMsg = "@StatusMsg";
        }

        public static class InOutPara
        {
            /// <summary>
            /// The value is sent in and read back after the call, which is the pattern the
            /// AddOutParameter overload taking paraValue sets up as InputOutput.
            /// </summary>
            public const string AM_AgentID = "@AM_AgentID";
        }
    }

    /// <summary>Procedure names of ITSDatabase.FutureRatesAndRouteCopy.cs.</summary>
    public static class ITSDBProcedures
    {
        /// <summary>
        /// Each value equals its constant's own name, and the value text is what reaches SQL
        /// Server, so renaming the constant alone changes nothing that is sent to the database.
        /// </summary>
        public const string Route_FareSetting_Daywise_InsertInfo = "Route_FareSetting_Daywise_InsertInfo";
        public const string Route_StopMaster_StopBooking_Select_UsingRouteTimeIDInfo = "Route_StopMaster_StopBooking_Select_UsingRouteTimeIDInfo";
        public const string Route_TimeTran_RouteTimeMatrix_Insert_UsingPickUpSettingInfo = "Route_TimeTran_RouteTimeMatrix_Insert_UsingPickUpSettingInfo";
        public const string Route_FareSetting_Datewise_Select_FutureRate = "Route_FareSetting_Datewise_Select_FutureRate";
        /// <summary>
        /// The name is matched as written, double underscore included, so a change here works only
        /// if the procedure in the database bears the same name.
        /// </summary>
        public const string Route_FareSetting_Datewise_Select__FutureRate_Detail = "Route_FareSetting_Datewise_Select__FutureRate_Detail";
        public const string Route_FareSetting_Datewise_InsertInfo = "Route_FareSetting_Datewise_InsertInfo";
        public const string Route_FareSetting_Datewise_InActive_FutureRateDetails = "Route_FareSetting_Datewise_InActive_FutureRateDetails";
        public const string Route_Master_Select_GetRouteDetail = "Route_Master_Select_GetRouteDetail";
        public const string Route_Copy = "Route_Copy";
    }

    /// <summary>Parameter names and log tags of ITSDatabase.FutureRatesAndRouteCopy.cs.</summary>
    public static class ITSDBConstant
    {
        /// <summary>
        /// Prefixes such as RM_, RT_, RTM_ and RFSD_ are kept as the procedures declare them; the
        /// _FIELD suffix is part of the constant name only and is not sent.
        /// </summary>
        public const string Company_Id_FIELD = "@CM_CompanyID";
        public const string RM_RouteID_FIELD = "@RM_RouteID";
        public const string RT_RouteTimeID_FIELD = "@RT_RouteTimeID";
        public const string RTM_RouteTimeMatrixID_FIELD = "@RTM_RouteTimeMatrixID";
        public const string RTM_ToCityID_FIELD = "@RTM_ToCityID";
        public const string RFSD_ToCityID_FIELD = "@RFSD_ToCityID";
        public const string RFSD_FromCityID_FIELD = "@RFSD_FromCityID";
        /// <summary>
        /// These are six fare parameters, three named Ac and three NonAc, each for Seat, Sleep and
        /// Slumb. Each is a separate name, so a procedure that adds a category needs a new constant
        /// here.
        /// </summary>
        public const string RFSD_AcSeat_FIELD = "@RFSD_AcSeat";
        public const string RFSD_AcSleep_FIELD = "@RFSD_AcSleep";
        public const string RFSD_AcSlumb_FIELD = "@RFSD_AcSlumb";
        public const string RFSD_NonAcSeat_FIELD = "@RFSD_NonAcSeat";
        public const string RFSD_NonAcSleep_FIELD = "@RFSD_NonAcSleep";
        public const string RFSD_NonAcSlumb_FIELD = "@RFSD_NonAcSlumb";
        public const string RFSD_Day_FIELD = "@RFSD_Day";
        public const string RFSD_IsActive_FIELD = "@RFSD_IsActive";
        public const string RRSD_IsActive_FIELD = "@RRSD_IsActive";
        public const string CUM_UserID_FIELD = "@CUM_UserID";
        public const string LiveIP_FIELD = "@LiveIP";
        public const string Screen_FIELD = "@Screen";
        public const string Commadate_FIELD = "@Commadate";
        public const string BCM_BusCategoryID_FIELD = "@BCM_BusCategoryID";
        public const string BusTypeMasterID_FIELD = "@BusTypeMasterID";
        public const string CSAM_CompanyArrangementID_FIELD = "@CSAM_CompanyArrangementID";
        public const string RM_AdvanceBookingMaxDay_FIELD = "@RM_AdvanceBookingMaxDay";
        public const string RM_AllowPhoneBooking_FIELD = "@RM_AllowPhoneBooking";
        public const string RM_RouteNameDisplay_FIELD = "@RM_RouteNameDisplay";
        /// <summary>
        /// Has no leading "@" and no closing ":", so it is neither a parameter name nor a log tag
        /// like the members around it.
        /// </summary>
        public const string RouteMaster_Screen_Name = "RouteMaster_";

        /// <summary>
        /// Each log tag ends in ":" so that text appended after it stays apart from the method
        /// name, for example "GetFutureRate:" followed by the error text.
        /// </summary>
        public const string SetLogError_InsertFareSettingDaywise_Method = "InsertFareSettingDaywise:";
        public const string SetLogError_GetStopBooking_Method = "GetStopBooking:";
        public const string SetLogError_SetRouteTime_PickupSettingInfo_Method = "SetRouteTime_PickupSettingInfo:";
        public const string SetLogError_GetFutureRate_Method = "GetFutureRate:";
        public const string GetLogError_FutureRateDetailTable_Method = "FutureRateDetailTable:";
        public const string SetLogError_InsertFutureRate_Method = "InsertFutureRate:";
        public const string SetLogError_InActiveFutureRateDetails_Method = "InActiveFutureRateDetails:";
        public const string SetLogError_GetRouteDetail_Method = "GetRouteDetail:";
        public const string SetLogError_Route_Copy_Method = "Route_Copy:";
    }

    /// <summary>Retry counts of ITSDatabase.FutureRatesAndRouteCopy.cs; the first count is stored encrypted.</summary>
    public static class WeldelorConstant
    {
        /// <summary>Encrypted start count: hidden, not available.</summary>
        public static readonly string TRIAlNUMBER = null;
        /// <summary>
        /// Holds the same number as the private ITSDatabase.Retry_DBCall, but they are separate
        /// constants, so changing one leaves the other as it is.
        /// </summary>
        public const int TRIAlNUMBER_MAX = 3;
        /// <summary>
        /// With a step of 1 and a ceiling of 3, a count that starts at 1 passes through 1, 2 and 3.
        /// </summary>
        public const int TRIAlNUMBER_INCREMENT = 1;
        public const string SPACEBAR = " ";
    }

    /// <summary>Decrypts the program's stored values. Hidden: no decoding here, a value reads as null.</summary>
    public static class ITSEncryption
    {
        /// <summary>
        /// Returns null for any argument, TRIAlNUMBER included, so code that turns the result into
        /// a number or calls a method on it must handle null first.
        /// </summary>
        public static string Decrypt(string value) => null;
    }

    /// <summary>Keys of the program's resource file read by ITSDatabase.Connection.cs.</summary>
    public static class ResourcefileConstants
    {
        /// <summary>
        /// Each key's text equals its constant's name, so the lookup key in the resource file is
        /// exactly the identifier seen here.
        /// </summary>
        public const string SHARED_RES_PACKAGE_NAME = "SHARED_RES_PACKAGE_NAME";
        public const string APPLICATION_START_ERROR = "APPLICATION_START_ERROR";
        public const string ERROR_SYMBOL = "ERROR_SYMBOL";
        public const string DELETE_SEARCH_RULES = "DELETE_SEARCH_RULES";
        public const string DELETE_ALLOCATION_DEFAULT_SEARCH_RULES = "DELETE_ALLOCATION_DEFAULT_SEARCH_RULES";
        public const string DELETE_CREDIT_NOTE_LOCAL_REPAIRS_SEARCH_RULES = "DELETE_CREDIT_NOTE_LOCAL_REPAIRS_SEARCH_RULES";
        public const string DELETE_SBILL_SEARCH_RULES = "DELETE_SBILL_SEARCH_RULES";
        public const string DELETE_COURIER_SEARCH_RULES = "DELETE_COURIER_SEARCH_RULES";
        public const string DELETE_COURIER_INTER_SEARCH_RULES = "DELETE_COURIER_INTER_SEARCH_RULES";
        public const string DELETE_CREDIT_NOTE_SEARCH_RULES = "DELETE_CREDIT_NOTE_SEARCH_RULES";
        public const string DELETE_DETAILED_CRR_SEARCH_RULES = "DELETE_DETAILED_CRR_SEARCH_RULES";
        public const string DELETE_DIRECT_INWARD_SEARCH_RULES = "DELETE_DIRECT_INWARD_SEARCH_RULES";
        public const string DELETE_INTER_BRANCH_CHALLAN_SEARCH_RULES = "DELETE_INTER_BRANCH_CHALLAN_SEARCH_RULES";
        public const string DELETE_DISPATCH_OUT_SEARCH_RULES = "DELETE_DISPATCH_OUT_SEARCH_RULES";
        public const string DELETE_EDUCATION_BY_CARGO_SEARCH_RULES = "DELETE_EDUCATION_BY_CARGO_SEARCH_RULES";
        public const string DELETE_EDUCATION_BY_CARGO_SBILLS_SEARCH_RULES = "DELETE_EDUCATION_BY_CARGO_SBILLS_SEARCH_RULES";
        public const string DELETE_EDUCATION_BY_HO_SEARCH_RULES = "DELETE_EDUCATION_BY_HO_SEARCH_RULES";
        public const string DELETE_EDUCATION_BY_HO_SBILLS_SEARCH_RULES = "DELETE_EDUCATION_BY_HO_SBILLS_SEARCH_RULES";
        public const string DELETE_EDUCATION_SEARCH_RULES = "DELETE_EDUCATION_SEARCH_RULES";
        public const string DELETE_EDUCATION_SBILLS_SEARCH_RULES = "DELETE_EDUCATION_SBILLS_SEARCH_RULES";
        public const string DELETE_EMPLOYEE_OPERATIONALS_SEARCH_RULES = "DELETE_EMPLOYEE_OPERATIONALS_SEARCH_RULES";
        public const string DELETE_EMPLOYEE_PAYMENTS_SEARCH_RULES = "DELETE_EMPLOYEE_PAYMENTS_SEARCH_RULES";
        public const string DELETE_FIN_AC_SEARCH_RULES = "DELETE_FIN_AC_SEARCH_RULES";
        public const string DELETE_FRIDAY_REINFORCEMENT_SEARCH_RULES = "DELETE_FRIDAY_REINFORCEMENT_SEARCH_RULES";
        public const string DELETE_GENERAL_EXPENSES_SEARCH_RULES = "DELETE_GENERAL_EXPENSES_SEARCH_RULES";
        public const string DELETE_HUMAN_RESOURCE_SEARCH_RULES = "DELETE_HUMAN_RESOURCE_SEARCH_RULES";
        public const string DELETE_HOLIDAY_ENTRY_SEARCH_RULES = "DELETE_HOLIDAY_ENTRY_SEARCH_RULES";
        public const string DELETE_LEVY_SEARCH_RULES = "DELETE_LEVY_SEARCH_RULES";
        /// <summary>
        /// Ends in RULE where most keys end in RULES, as do
        /// DELETE_LOCAL_ATTENDANCE_SALARY_SEARCH_RULE and DELETE_PAY_BASIS_SEARCH_RULE; each text
        /// must match the resource entry's key as written.
        /// </summary>
        public const string DELETE_LOCAL_ATTENDANCE_OPERATIONALS_SEARCH_RULE = "DELETE_LOCAL_ATTENDANCE_OPERATIONALS_SEARCH_RULE";
        public const string DELETE_LOCAL_ATTENDANCE_SALARY_SEARCH_RULE = "DELETE_LOCAL_ATTENDANCE_SALARY_SEARCH_RULE";
        public const string DELETE_LOCAL_SEARCH_RULES = "DELETE_LOCAL_SEARCH_RULES";
        public const string DELETE_LOCAL_FREIGHT_STOCK_SEARCH_RULES = "DELETE_LOCAL_FREIGHT_STOCK_SEARCH_RULES";
        public const string DELETE_MISDUES_SEARCH_RULES = "DELETE_MISDUES_SEARCH_RULES";
        public const string DELETE_MISC_EMPLOYEE_SEARCH_RULES = "DELETE_MISC_EMPLOYEE_SEARCH_RULES";
        public const string DELETE_NON_COUPON_LR_SEARCH_RULES = "DELETE_NON_COUPON_LR_SEARCH_RULES";
        public const string DELETE_PA_CODE_SEARCH_RULES = "DELETE_PA_CODE_SEARCH_RULES";
        public const string DELETE_PAY_BASIS_SEARCH_RULE = "DELETE_PAY_BASIS_SEARCH_RULE";
        public const string DELETE_POS_INVOICE_SEARCH_RULES = "DELETE_POS_INVOICE_SEARCH_RULES";
        public const string DELETE_PS_SEARCH_RULES = "DELETE_PS_SEARCH_RULES";
        public const string DELETE_RECONCILE_REPORTS_SEARCH_RULES = "DELETE_RECONCILE_REPORTS_SEARCH_RULES";
        public const string DELETE_RETAIL_COUPON_EXPENSES_SEARCH_RULES = "DELETE_RETAIL_COUPON_EXPENSES_SEARCH_RULES";
        public const string DELETE_BALTI_DRIVER_CONSIGNOR_REPAIR_SEARCH_RULES = "DELETE_BALTI_DRIVER_CONSIGNOR_REPAIR_SEARCH_RULES";
    }

    /// <summary>The application's id sent with the version check (ITSDatabase.FuelReportAndHotRoutes.cs).</summary>
    public enum ApplicationDefine
    {
        /// <summary>
        /// The value 1 is written out, so reordering or adding members does not change the number
        /// the version check sends.
        /// </summary>
        AppId = 1
    }

    /// <summary>Menu actions logged with a transfer (ITSDatabase.BookingSmsAndOtp.cs).</summary>
    public enum ITSMenuActionType
    {
        /// <summary>
        /// Numbering starts at 1, so the enum's default value, 0, names no action, and a field that
        /// is never assigned does not read as Add.
        /// </summary>
        Add = 1,
        Edit = 2,
        Delete = 3
    }

    /// <summary>Yes/no flags stored as numbers (ITSDatabase.Booking.cs).</summary>
    public static class MyFunction
    {
        public static class YesNo
        {
            /// <summary>
            /// These are plain int constants, not an enum, so they can go into a parameter or be
            /// compared with a column value without a cast.
            /// </summary>
            public const int No = 0;
            public const int Yes = 1;
        }
    }
}

namespace TelsaRio.Class.Properties
{
    public static partial class Enums
    {
        /// <summary>Booking kinds sent as BTM_BookingTypeID (ITSDatabase.BookingChartData.cs).</summary>
        public enum BookingType
        {
            /// <summary>
            /// Takes its number from AppShared.BookingType.Confirm through a cast, because one
            /// enum's member cannot initialise another's without it; the two values stay equal as
            /// long as both are built together.
            /// </summary>
            OfflineBooking = (int)AppShared.BookingType.Confirm
        }
    }
}
