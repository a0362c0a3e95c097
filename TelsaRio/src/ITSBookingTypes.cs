// Name holders that ITSBooking's files read under their own names (booking and transaction kinds,
// column and table names of the route data, theme kinds). Each is joined to the project's own
// enum or to the name the data carries.
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>Booking kinds under the names of the rights check; values are AppShared.BookingType.</summary>
    internal static class Enum_BookingType
    {
        public const AppShared.BookingType BK_ON_TICKET = AppShared.BookingType.Confirm;
        public const AppShared.BookingType BK_ON_PHONE = AppShared.BookingType.Phone;
        public const AppShared.BookingType BK_ON_AGENT = AppShared.BookingType.Agent;
        public const AppShared.BookingType BK_ON_BRANCH = AppShared.BookingType.Branch;
        public const AppShared.BookingType BK_ON_GUEST = AppShared.BookingType.Guest;
        public const AppShared.BookingType BK_ON_BANK = AppShared.BookingType.BankCard;
        public const AppShared.BookingType BK_ON_COMPANY = AppShared.BookingType.CompanyCard;
        public const AppShared.BookingType BK_ON_WAITING = AppShared.BookingType.Waiting;
        public const AppShared.BookingType BK_ON_QUOTA = AppShared.BookingType.AgentQuota;
        public const AppShared.BookingType BK_ON_OPEN = AppShared.BookingType.Open;
        public const AppShared.BookingType BK_ON_PHONE_ONLINE = AppShared.BookingType.AgentPhone;
        public const AppShared.BookingType BK_ON_PHONE_API = AppShared.BookingType.APIPhone;
        public const AppShared.BookingType BK_ON_COMPANY_AGENT = AppShared.BookingType.AgentCompanyCard;
        public const AppShared.BookingType BK_ON_WALLET_CLOUD = AppShared.BookingType.OnlineWallet;
        public const AppShared.BookingType BK_ON_REMOTE = AppShared.BookingType.RemotePayment;
    }

    /// <summary>Transaction kinds of the rights check; values are AppShared.TransactionType.</summary>
    internal static class Enum_TranType
    {
        public const AppShared.TransactionType TRAN_NEW = AppShared.TransactionType.Insert;
        public const AppShared.TransactionType TRAN_UPDATE = AppShared.TransactionType.Update;
        public const AppShared.TransactionType TRAN_CANCEL = AppShared.TransactionType.Cancel;
    }

    /// <summary>Booking kinds compared as numbers with BTM_BookingTypeID.</summary>
    internal enum EnumBookingType { Confirmed = 1, Phone = 2, Agent = 3, Guest = 5, BankCard = 6 }

    /// <summary>State of the journey being booked.</summary>
    internal enum EnumJourneyBook { New = 0, Online = 1, Modify = 2 }

    internal enum BookingMode { Normal, New, Modify }

    internal enum BookingAs { COUNTERBOOKING, AGENTBOOKING }

    internal enum UserRightsType { User, Admin, Superadmin }

    /// <summary>Theme kinds of the booking screen, as numbers of AppShared.Theme (SyteVel.ThemeID).</summary>
    internal static class typeTheme
    {
        public const int Modern_Theme = (int)AppShared.Theme.ITS_1;
        public const int Black_Theme = (int)AppShared.Theme.Black;
        public const int White_Theme = (int)AppShared.Theme.LightBlue;
    }

    /// <summary>
    /// System labels are looked up by number in a table that is not in this build; the label
    /// comes back empty.
    /// </summary>
    internal static class SysDataManager
    {
        public static Label GetSystemLabel(int id)
        {
            return new Label();
        }
    }

    /// <summary>Column names of the route and booking tables.</summary>
    internal static class ITSDbCol
    {
        public const string CM_CompanyID = "CM_CompanyID", CM_CompanyCode = "CM_CompanyCode", JM_JourneyStartTime = "JM_JourneyStartTime",
            RT_RouteTimeID = "RT_RouteTimeID", RM_RouteID = "RM_RouteID", RTM_FromCityID = "RTM_FromCityID", RTM_ToCityID = "RTM_ToCityID",
            JM_JourneyCityTime = "JM_JourneyCityTime", PSI_IsSameDay = "PSI_IsSameDay", MainArragementID = "MainArragementID",
            RT_BusCategoryID = "RT_BusCategoryID", RT_IsOneDayRoot = "RT_IsOneDayRoot", RM_AutoDeletePHHour = "RM_AutoDeletePHHour",
            RM_AutoDeletePHMins = "RM_AutoDeletePHMins", Caption = "Caption", FareCp1 = "FareCp1", FareCp2 = "FareCp2", FareCp3 = "FareCp3",
            FareCp4 = "FareCp4", FareCp5 = "FareCp5", FareCp6 = "FareCp6", FareCp7 = "FareCp7", FareCp8 = "FareCp8", RouteName = "RouteName";
    }

    /// <summary>Column names of the seat arrangement tables (the arrangement and its active flag as the login's arrangement rows carry them).</summary>
    internal static class Columns_0012Tables
    {
        public const string ARRANGEMENTID = "BAM_ArrangementID", ISACTIVE = "bActive", SORTID = "SORTID", BUSARRANGEID = "BUSARRANGEID",
            ALLOCATED = "ALLOCATED", BLOCKED = "BLOCKED", NONALLOCATED = "NONALLOCATED", RESERVED = "RESERVED";
    }

    internal static class Columns_0016Tables
    {
        public const string OPTIONALSTATUS = "OPTIONALSTATUS", PHONE = "PHONE", PNAME = "PNAME", PADDRESS = "PADDRESS", TICKETNO = "TICKETNO",
            TICKETNO_NEW = "TICKETNO_NEW", SEATNO = "SEATNO", MOBILENO = "MOBILENO", IS_MULTIDEVICE = "IS_MULTIDEVICE", ASNO = "ASNO",
            ISASILE = "ISASILE", COLORCODE = "COLORCODE", APPCOLORCODE = "APPCOLORCODE", ONLINE_COLORCODE = "ONLINE_COLORCODE",
            CHAIRTYPE = "CHAIRTYPE", RESERVATIONFOR = "RESERVATIONFOR", FPM = "FPM";
    }

    internal static class Columns_0017Tables
    {
        public const string GENDER = "GENDER", AGENTTYPE = "AGENTTYPE";
    }

    internal static class Columns_0031Tables
    {
        public const string NOT_MENTIONED = "NOT_MENTIONED", FEMALE = "FEMALE", SEARCHTYPE = "SEARCHTYPE";
    }

    internal static class Columns_0003Tables
    {
        public const string RESERVED = "RESERVED";
    }

    /// <summary>Table and column names of the route data set.</summary>
    internal static class AppDefine
    {
        public const string TableFromCity = "TableFromCity", TableToCity = "TableToCity", TableRouteTimeCount = "TableRouteTimeCount",
            TableAcSeaterRouteListNew = "TableAcSeaterRouteListNew", TableNonAcSeaterRouteListNew = "TableNonAcSeaterRouteListNew",
            TableToCityTakeAway = "TableToCityTakeAway", TableCity = "TableCity", TableBusTypeName = "TableBusTypeName",
            COL_TICKET_ISSUE_DATE = "COL_TICKET_ISSUE_DATE", COL_SCHEDULE_TIME = "COL_SCHEDULE_TIME", COL_BUS_TYPE_CODE = "COL_BUS_TYPE_CODE",
            COL_REGISTRATION_NO = "COL_REGISTRATION_NO", COL_SERVICE_TYPE = "COL_SERVICE_TYPE", COL_ROUTE_ID = "COL_ROUTE_ID",
            COL_SCHEDULE_ID = "COL_SCHEDULE_ID", COL_USER_CAT_NAME = "COL_USER_CAT_NAME", COL_LAST_SEAT_LOCK = "COL_LAST_SEAT_LOCK",
            COL_PROVIDER_CODE = "COL_PROVIDER_CODE", COL_EXTRA_BUS = "COL_EXTRA_BUS", COL_SEAT_VACANT = "COL_SEAT_VACANT",
            COL_SERVICE_DATE = "COL_SERVICE_DATE", COL_SEARCH_DIRECTION = "COL_SEARCH_DIRECTION", COL_BUS_TYPE_NAME = "COL_BUS_TYPE_NAME";
    }

    internal static class CommonColumns
    {
        public const string LSubcatID = "LSubcatID", RouteID = "RouteID", RouteTimeID = "RouteTimeID", SubcatID = "SubcatID", BusCategoryImg = "BusCategoryImg";
    }

    /// <summary>Messages of the passenger checks.</summary>
    internal static class CustomMessage
    {
        public const string ERR_1PICKUP_BLANK = "Please select the pickup point.", ERR_TITLE_MANDATORY = "Please select the title.",
            ERR_PHONE_INVALID = "Please enter a valid phone number.", ERR_PHONE_BLANK = "Please enter the phone number.",
            ERR_MOBILE_INVALID = "Please enter a valid mobile number.", ERR_MOBILE_BLANK = "Please enter the mobile number.",
            ERR_1CUSTOMER_BLANK = "Please enter the passenger name.", SELECT = "--Select--", PAX_NAME_MANDATORY = "Passenger name is mandatory.",
            ERR_1AGENT_TICKETNO = "Please enter the agent ticket number.";
    }

    internal static class CommonMessage
    {
        public const int DemoType = 0;
        public const string INVALID_BOOKING_MESSAGE = "Invalid booking.";
    }

    /// <summary>Names of the XML data files.</summary>
    internal static class AppSetting
    {
        public const string XML_PathBusArrangement = "BusArrangement";
    }

    internal static class myFont
    {
        public const string StrFangsong = "FangSong";
    }

    /// <summary>Caption kinds of the fare table (ITSDbCol.Caption).</summary>
    internal static class ITSBValues
    {
        internal static class AdminGeneral
        {
            public const int Caption_A = 1;
        }
    }

    /// <summary>A block of seats held together on the chart.</summary>
    internal class SeatBlock
    {
    }

    /// <summary>Images of the booking screen; the image files are not in this build, so a blank one stands in.</summary>
    internal static class BusResources
    {
        public static Image bus_loader { get { return new Bitmap(86, 86); } }
    }
}

namespace TelsaRio.Class
{
    /// <summary>Message texts kept hidden in the program; they are not in this build and stay empty.</summary>
    internal static class AppMessage
    {
        public static readonly string WarningMsgTitle = "", ThreadErrorMessage = "", MsgBoxTitle = "";
    }

    /// <summary>The entries of the quick-option list of the booking screen.</summary>
    internal enum ENM_QuickOption
    {
        enm_NewBooking = 1, enm_GroupBooking, enm_WaitlistedBooking, enm_ShowWaitingBooking, enm_ShowPastBookings, enm_ShowPastPhoneBookings,
        enm_ShowCancelledBooking, enm_ShowCancelBookingPrint, enm_ShowBookingLog, enm_PendingBalance, enm_AccountEntry, enm_AddDropOptions,
        enm_AddEditGSTNumber, enm_PrintBookGSTInvoice, enm_EPrintBookGSTInvoice, enm_BankCardToConfirm, enm_ConfirmToBankCard,
        enm_FeedbackSection, enm_FetchLocationbyBusNo
    }
}
