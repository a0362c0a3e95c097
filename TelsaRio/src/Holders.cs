/*
 * Declares static classes that hold only compile-time constants for the booking, report and
 * transfer windows, with no methods and no state. The constants are caption and message keys, data
 * column and table names, date format patterns, numeric codes, fee rates and report layout file
 * names. Because every member is const, each use is replaced by its literal value when the using
 * code is compiled, so another assembly that reads these constants keeps its old values until it
 * is rebuilt. Nested classes group related names, so a caller writes
 * Constants.Columns.BM_BRANCH_ID rather than a flat name.
 */
using System;
using System.Drawing;

namespace TelsaRio
{
    /// <summary>
    /// Names, captions and column names that the booking, report and transfer windows use. A text value is the name itself;
    /// numbers start at zero.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// BookingDateWise is 1, unlike most numeric codes in Constants, which are 0, so it is one
        /// of the few codes here that a test can tell apart from an unset int.
        /// </summary>
        public const int BookingDateWise = 1;
        public const int CASH = 0;
        /// <summary>
        /// Custom .NET pattern: two-digit day, the current culture's abbreviated month name, and
        /// four-digit year, joined by hyphens. Because MMM depends on the culture, parsing text
        /// back with this pattern needs the same culture that wrote it.
        /// </summary>
        public const string DateFormat = "dd-MMM-yyyy";
        /// <summary>
        /// Holds 0, the same value an int field has before anything is assigned to it.
        /// </summary>
        public const int INDIANCOUNTRYID = 0;
        /// <summary>
        /// IsCompanyUse and IsCompanyYes both hold 1, so a stored flag that matches one of them
        /// also matches the other.
        /// </summary>
        public const int IsCompanyUse = 1;
        public const int IsCompanyYes = 1;
        /// <summary>
        /// The nine PRT_ codes below all hold 0. A comparison with any one of them is therefore the
        /// same test as a comparison with zero, and it matches the other eight as well.
        /// </summary>
        public const int PRT_AutomaticBooking = 0;
        public const int PRT_BusStaionFrIn = 0;
        public const int PRT_BusStationToIn = 0;
        public const int PRT_CurrentIndex = 0;
        public const int PRT_DafValue = 0;
        public const int PRT_PreBook = 0;
        public const int PRT_SRouteID = 0;
        public const int PRT_TimeSlotIn = 0;
        public const int PRT_UnReserve = 0;
        /// <summary>
        /// Sub-report names below are spelled exactly like their identifiers, case included. A
        /// lookup that compares them with ordinary string equality finds a sub-report only when the
        /// layout uses that same spelling.
        /// </summary>
        public const string SubReportFullBusScheduling3 = "SubReportFullBusScheduling3";
        public const string SubReportParcelDetail = "SubReportParcelDetail";
        public const string SubReportname = "SubReportname";
        public const string SubReportname_NoRefrences = "SubReportname_NoRefrences";
        public const string SubReportname_PNRWiseAmenitiesPlaceholder = "SubReportname_PNRWiseAmenitiesPlaceholder";
        public const string SubReportname_PassengerNames = "SubReportname_PassengerNames";
        public const string SubReportname_SeatMatrix = "SubReportname_SeatMatrix";
        /// <summary>
        /// TABLE_PUMPFARE is the only table name at this level; the other table names sit in the
        /// nested Tables class.
        /// </summary>
        public const string TABLE_PUMPFARE = "TABLE_PUMPFARE";
        public const string UpDownSubReportAgentRechargeName = "UpDownSubReportAgentRechargeName";
        public const string UpDownSubReportRefundName = "UpDownSubReportRefundName";
        /// <summary>
        /// The underscores belong to the value. For example, "X" + _AT_ + "Y" gives "X_AT_Y", so
        /// splitting that text on _AT_ returns the two parts again.
        /// </summary>
        public const string _AT_ = "_AT_";
        /// <summary>
        /// Column names used to index data rows and tables. Each value matches its identifier, so
        /// the column is found by name rather than by position.
        /// </summary>
        public static class Columns
        {
            public const string BM_BRANCH_ID = "BM_BRANCH_ID";
            public const string BTM_BOOKING_TYPE_ID = "BTM_BOOKING_TYPE_ID";
            public const string BUM_BUS_MODEL_ID = "BUM_BUS_MODEL_ID";
            /// <summary>
            /// This column and the one below differ only in their last word, so the two must not be
            /// swapped when company ids are read from a row.
            /// </summary>
            public const string CM_COMPANY_ID_BOOKBY = "CM_COMPANY_ID_BOOKBY";
            public const string CM_COMPANY_ID_TRANSACTION = "CM_COMPANY_ID_TRANSACTION";
            public const string FROM_CITY_NAME = "FROM_CITY_NAME";
            public const string JM_JOURNEY_FROM = "JM_JOURNEY_FROM";
            public const string JM_JOURNEY_TO = "JM_JOURNEY_TO";
            public const string RTM_ROUTE_MASTER_ID = "RTM_ROUTE_MASTER_ID";
            public const string TICKET_DESCRIPTION = "TICKET_DESCRIPTION";
            public const string TOTAL_PROCESSTIME = "TOTAL_PROCESSTIME";
            public const string TO_CITY_NAME = "TO_CITY_NAME";
            public const string VTM_VEHICLE_ID = "VTM_VEHICLE_ID";
        }
        /// <summary>
        /// Message keys shared across windows. Each value is the key itself, not the text the user
        /// sees.
        /// </summary>
        public static class Common
        {
            public const string ARRIVED_MSG = "ARRIVED_MSG";
            public const string BOOKING_DISALLOW = "BOOKING_DISALLOW";
            public const string BOOKING_DISALLOW_CANCEL = "BOOKING_DISALLOW_CANCEL";
            public const string BOOKING_DISALLOW_REFRESH = "BOOKING_DISALLOW_REFRESH";
            public const string CANCELLED_MSG = "CANCELLED_MSG";
            public const string CANCEL_MSG = "CANCEL_MSG";
            public const string CAPTION = "CAPTION";
            public const string DISPATCH_MSG = "DISPATCH_MSG";
            public const string HOLD_MSG = "HOLD_MSG";
            /// <summary>
            /// Key for the error shown when no PNR number has been entered.
            /// </summary>
            public const string PNRNO_EMPTY_ERR = "PNRNO_EMPTY_ERR";
            public const string PRINT_MSG = "PRINT_MSG";
            public const string PRINT_RECORD_MSG = "PRINT_RECORD_MSG";
            public const string PRINT_RIGHTS_MSG = "PRINT_RIGHTS_MSG";
            public const string SEAT_EMPTY_MSG = "SEAT_EMPTY_MSG";
        }
        /// <summary>
        /// Holds eight keys: MSG_VALIDATION and seven numbered PNR message keys, PNRMSG01 to
        /// PNRMSG07.
        /// </summary>
        public static class MessageCaptions
        {
            public const string MSG_VALIDATION = "MSG_VALIDATION";
            public const string PNRMSG01 = "PNRMSG01";
            public const string PNRMSG02 = "PNRMSG02";
            public const string PNRMSG03 = "PNRMSG03";
            public const string PNRMSG04 = "PNRMSG04";
            public const string PNRMSG05 = "PNRMSG05";
            public const string PNRMSG06 = "PNRMSG06";
            public const string PNRMSG07 = "PNRMSG07";
        }
        /// <summary>
        /// Names of the two result tables read after a save and after a modify.
        /// </summary>
        public static class Tables
        {
            public const string MODIFYRES = "MODIFYRES";
            public const string SAVERES = "SAVERES";
        }
    }

    /// <summary>
    /// Names, formats and company numbers that several windows compare with. A text value is the name itself;
    /// numbers start at zero.
    /// </summary>
    public static class AppConstants
    {
        /// <summary>
        /// Tooltip keys, status keys and format strings used by several windows.
        /// </summary>
        public const string AbsentToolTip = "AbsentToolTip";
        public const string BS_FARE = "BS_FARE";
        public const string BUS_FARE = "BUS_FARE";
        public const string BUS_FREEZ = "BUS_FREEZ";
        public const string BUS_IDEL = "BUS_IDEL";
        /// <summary>
        /// All eight company ids hold 0, so a check of a company id against any one of them gives
        /// the same result as a check against each of the others.
        /// </summary>
        public const int COMPANY_ID_ALDAZA = 0;
        public const int COMPANY_ID_ALRERIX = 0;
        public const int COMPANY_ID_BELVATIA = 0;
        public const int COMPANY_ID_EXPERT = 0;
        public const int COMPANY_ID_GALDANIA = 0;
        public const int COMPANY_ID_MIVETRA = 0;
        public const int COMPANY_ID_RGE = 0;
        public const int COMPANY_ID_ZENBELOR = 0;
        public const string CancelTicketsToolTip = "CancelTicketsToolTip";
        public const string CompanyName = "CompanyName";
        public const string CompanyNameToolTip = "CompanyNameToolTip";
        public const string ConfirmedTicketsToolTip = "ConfirmedTicketsToolTip";
        public const string CreatedByWithDots = "CreatedByWithDots";
        /// <summary>
        /// Year first, with 24-hour HH, so text written with this pattern sorts in time order. It
        /// equals AppGlobal.DBDateTimeFormat.
        /// </summary>
        public const string DBTIMEFORMAT = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// DISABLE and ENABLE form a pair of keys; DISABLE_FLAG is a separate key.
        /// </summary>
        public const string DISABLE = "DISABLE";
        public const string DISABLE_FLAG = "DISABLE_FLAG";
        public const string DropPoint = "DropPoint";
        public const string ENABLE = "ENABLE";
        public const string Error = "Error";
        public const string ExpressPendingTicketToolTip = "ExpressPendingTicketToolTip";
        /// <summary>
        /// Keys for the fare validation messages on length, decimal points and minimum fare.
        /// </summary>
        public const string FARE_MAX_LEN = "FARE_MAX_LEN";
        public const string FARE_MAX_NO_DECIMAL_POINT_FIVE = "FARE_MAX_NO_DECIMAL_POINT_FIVE";
        public const string Failed = "Failed";
        public const string GA_FARE = "GA_FARE";
        public const string GE_NULL_VAL = "GE_NULL_VAL";
        /// <summary>
        /// GE_ZERO is an int holding 0, while its neighbours are string keys.
        /// </summary>
        public const int GE_ZERO = 0;
        public const string MESSAGE_CAPTION = "MESSAGE_CAPTION";
        public const string MINI_FARE = "MINI_FARE";
        public const string NBUS_FREEZ = "NBUS_FREEZ";
        public const string NBUS_IDEL = "NBUS_IDEL";
        public const string NO_DECIMAL_POINT_1 = "NO_DECIMAL_POINT_1";
        public const string NO_DECIMAL_POINT_2 = "NO_DECIMAL_POINT_2";
        public const string OnlineTicketToolTip = "OnlineTicketToolTip";
        public const string PONI_FARE = "PONI_FARE";
        public const string PendingTicketsToolTip = "PendingTicketsToolTip";
        public const string PickUpPoint = "PickUpPoint";
        public const string ROUTE_TRANSFER = "ROUTE_TRANSFER";
        public const string ROUTE_TRANSFER_TO = "ROUTE_TRANSFER_TO";
        public const string Refresh = "Refresh";
        public const string S80_FARE = "S80_FARE";
        public const string SLNO = "SLNO";
        public const string Search = "Search";
        public const string SeatLayoutToolTip = "SeatLayoutToolTip";
        public const string Stat = "Stat";
        public const string Status = "Status";
        /// <summary>
        /// The value uses an underscore where the .NET type name System.Boolean has a dot, so it is
        /// not equal to typeof(bool).FullName.
        /// </summary>
        public const string System_Boolean = "System_Boolean";
        public const string TPRTicketsToolTip = "TPRTicketsToolTip";
        public const string Text = "Text";
        public const string reloadAllTicketReportToolTip = "reloadAllTicketReportToolTip";
        /// <summary>
        /// These lowercase keys match only lowercase text under the default ordinal string equality
        /// used by C#.
        /// </summary>
        public const string show = "show";
        public const string tripData = "tripData";
        public const string txt = "txt";
        /// <summary>
        /// The six booking type codes below all hold 0, so a switch on them can use only one of
        /// them as a case label.
        /// </summary>
        public static class BookingType
        {
            public const int CancelTicket = 0;
            public const int Confirmed = 0;
            public const int ExpressPending = 0;
            public const int OnlineQueue = 0;
            public const int Pending = 0;
            public const int TPR = 0;
        }
        /// <summary>
        /// Dark is the only theme code and holds 0.
        /// </summary>
        public static class Theme
        {
            public const int Dark = 0;
        }
    }

    /// <summary>
    /// Names that the transfer and booking windows use. A text value is the name itself;
    /// numbers start at zero.
    /// </summary>
    public static class AppConstant
    {
        /// <summary>
        /// Keys for the transfer and booking comparison strings.
        /// </summary>
        public const string CompareStr24String = "CompareStr24String";
        public const string CompareStr2String = "CompareStr2String";
        public const string CompareStr3String = "CompareStr3String";
        public const string CompareStr42String = "CompareStr42String";
        public const string CompareStr43String = "CompareStr43String";
        public const string CompareStr47String = "CompareStr47String";
        /// <summary>
        /// The fee rates below are double and all hold 0. Multiplying a fare by one of them gives
        /// 0, and arithmetic with them follows floating-point rules.
        /// </summary>
        public const double fractionRate = 0;
        public const double fractionRate_onlineTicketFee = 0;
        public const double maxAccidentFeePerTicket = 0;
        public const double maxAccidentFeePerTicket_onlineTicketFee = 0;
        /// <summary>
        /// Minimum charge, holding 0 like the other fee rates.
        /// </summary>
        public const double minChargeAmount = 0;
        public const double onlineTicketFeePerTicket = 0;
    }

    /// <summary>
    /// Column names and formats of the seat and transfer tables. A text value is the name itself;
    /// numbers start at zero.
    /// </summary>
    public static class AppGlobal
    {
        /// <summary>
        /// Column names of the seat layout table, with flags for visibility, colour and booking
        /// status.
        /// </summary>
        public const string AM_SeatMasterID = "AM_SeatMasterID";
        public const string AT_SeatNo = "AT_SeatNo";
        public const string BookingStatus = "BookingStatus";
        /// <summary>
        /// Date-only pattern that matches the start of DBDateTimeFormat, so text in the longer
        /// format begins with text in this one.
        /// </summary>
        public const string DBDateFormat = "yyyy-MM-dd";
        public const string DBDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// DT_IsNotShow and JJ_IsNotShow are separate column names, each holding its own hide flag.
        /// </summary>
        public const string DT_IsNotShow = "DT_IsNotShow";
        public const string JJ_IsNotShow = "JJ_IsNotShow";
        public const string SeatBgColor = "SeatBgColor";
        public const string SeatIsVisible = "SeatIsVisible";
        public const string SeatNumber = "SeatNumber";
        public const string UnAvailable = "UnAvailable";
        /// <summary>
        /// Column names for boarding and dropping point ids and names.
        /// </summary>
        public static class INSTRING
        {
            public const string BOARDINGPOINTID = "BOARDINGPOINTID";
            public const string DROPPINGPOINTID = "DROPPINGPOINTID";
            public const string QBOARDING_PNAME = "QBOARDING_PNAME";
            public const string QDROPING_PNAME = "QDROPING_PNAME";
        }
    }

    /// <summary>
    /// Application and language names. A text value is the name itself;
    /// numbers start at zero.
    /// </summary>
    public static class CommonData
    {
        /// <summary>
        /// Keys for the application name and the language name.
        /// </summary>
        public const string ApplicationName = "ApplicationName";
        public const string LanguageName = "LanguageName";
    }

    /// <summary>
    /// File names of the report layouts under AppShared.ReportFilePath. A text value is the name itself;
    /// numbers start at zero.
    /// </summary>
    public static class ReportFileNames
    {
        /// <summary>
        /// Each value begins with one backslash and ends in .rpt. Plain concatenation with a folder
        /// path that has no trailing separator therefore gives a full file path: "Reports" +
        /// UPDOWN_REPORT gives "Reports\UPDOWN_REPORT.rpt". A folder path that already ends in a
        /// separator gets a doubled backslash.
        /// </summary>
        public const string ALL_BRANCH_ALL_DAY_MEMO_REPORT = "\\ALL_BRANCH_ALL_DAY_MEMO_REPORT.rpt";
        public const string ALL_BRANCH_TIME_WISE_MEMO_REPORT = "\\ALL_BRANCH_TIME_WISE_MEMO_REPORT.rpt";
        public const string AMENITIES_PASENGERLIST_REPORT = "\\AMENITIES_PASENGERLIST_REPORT.rpt";
        public const string BANGALORE_PASSENGER_LIST_REPORT = "\\BANGALORE_PASSENGER_LIST_REPORT.rpt";
        public const string BOOKING_CANCEL_REPORT = "\\BOOKING_CANCEL_REPORT.rpt";
        public const string BOOKING_DETAIL = "\\BOOKING_DETAIL.rpt";
        /// <summary>
        /// BOOKING_DETAIL2 names its own layout file, separate from BOOKING_DETAIL above.
        /// </summary>
        public const string BOOKING_DETAIL2 = "\\BOOKING_DETAIL2.rpt";
        public const string BRANCHWISE_INQUIRY_REPORT = "\\BRANCHWISE_INQUIRY_REPORT.rpt";
        public const string BRANCHWISE_INQUIRY_REPORT_NON = "\\BRANCHWISE_INQUIRY_REPORT_NON.rpt";
        public const string BRANCHWISE_INQUIRY_REPORT_RALNOFEN = "\\BRANCHWISE_INQUIRY_REPORT_RALNOFEN.rpt";
        public const string BRANCHWISE_INQUIRY_REPORT_RALVALIO = "\\BRANCHWISE_INQUIRY_REPORT_RALVALIO.rpt";
        public const string BUS_INCOME = "\\BUS_INCOME.rpt";
        public const string BUS_SCHEDULING18_REPORT = "\\BUS_SCHEDULING18_REPORT.rpt";
        public const string BUS_SCHEDULING18_REPORT_SD = "\\BUS_SCHEDULING18_REPORT_SD.rpt";
        public const string BUS_TICKET_REPORT_JALNODOR = "\\BUS_TICKET_REPORT_JALNODOR.rpt";
        public const string BUS_TICKET_REPORT_MNWISE = "\\BUS_TICKET_REPORT_MNWISE.rpt";
        public const string BUS_TICKET_REPORT_PRINOMEX = "\\BUS_TICKET_REPORT_PRINOMEX.rpt";
        public const string BUS_TICKET_REPORT_RALVALIO = "\\BUS_TICKET_REPORT_RALVALIO.rpt";
        public const string BUS_TICKET_REPORT_VALLAREL = "\\BUS_TICKET_REPORT_VALLAREL.rpt";
        /// <summary>
        /// Mixed case unlike its neighbours. Windows file names ignore case, but string comparisons
        /// of these paths do not.
        /// </summary>
        public const string BookingDetailSubReport = "\\BookingDetailSubReport.rpt";
        public const string BranchWiseOpenSeatReport = "\\BranchWiseOpenSeatReport.rpt";
        public const string BranchWiseOpenSeatReport_LANREVIA = "\\BranchWiseOpenSeatReport_LANREVIA.rpt";
        public const string BranchWiseOpenSeatReport_RALNOFEN = "\\BranchWiseOpenSeatReport_RALNOFEN.rpt";
        public const string CITYDROPUP_REPORT = "\\CITYDROPUP_REPORT.rpt";
        public const string CITYPICKUPDROP_BOOKING_REPORT = "\\CITYPICKUPDROP_BOOKING_REPORT.rpt";
        public const string CITYPICKUP_REPORT = "\\CITYPICKUP_REPORT.rpt";
        public const string CITYPICKUP_REPORT_GWISE = "\\CITYPICKUP_REPORT_GWISE.rpt";
        public const string CITY_WISE_DROPUP = "\\CITY_WISE_DROPUP.rpt";
        public const string CITY_WISE_SEAT_CHART = "\\CITY_WISE_SEAT_CHART.rpt";
        public const string FULLCOLLECTION_169REPORT = "\\FULLCOLLECTION_169REPORT.rpt";
        public const string FULLCOLLECTION_REPORT = "\\FULLCOLLECTION_REPORT.rpt";
        public const string FULLCOLLECTION_REPORT_SVS = "\\FULLCOLLECTION_REPORT_SVS.rpt";
        public const string GET_FUTURE_BOOKING_GRAPH = "\\GET_FUTURE_BOOKING_GRAPH.rpt";
        public const string MAIN_ROUTE_PASSENGER_DETAILS_NEW = "\\MAIN_ROUTE_PASSENGER_DETAILS_NEW.rpt";
        public const string MONTH_WISE_BOOKING_DETAILS = "\\MONTH_WISE_BOOKING_DETAILS.rpt";
        public const string NEW_BOOKING_REPORT = "\\NEW_BOOKING_REPORT.rpt";
        public const string NORMAL_DETAILS = "\\NORMAL_DETAILS.rpt";
        public const string OnWard_Return_Booking_Report = "\\OnWard_Return_Booking_Report.rpt";
        public const string PASSENGER_LIST_REPORT = "\\PASSENGER_LIST_REPORT.rpt";
        /// <summary>
        /// The numeric suffix is part of the file name, so this is a separate layout from
        /// PASSENGER_LIST_REPORT.
        /// </summary>
        public const string PASSENGER_LIST_REPORT173 = "\\PASSENGER_LIST_REPORT173.rpt";
        public const string PASSENGER_LIST_REPORT_Alnomex = "\\PASSENGER_LIST_REPORT_Alnomex.rpt";
        public const string PASSENGER_LIST_REPORT_VALLAREL = "\\PASSENGER_LIST_REPORT_VALLAREL.rpt";
        public const string PICKUP_DETAILS_REPORT = "\\PICKUP_DETAILS_REPORT.rpt";
        public const string PICKUP_DETAILS_REPORT173 = "\\PICKUP_DETAILS_REPORT173.rpt";
        public const string PICKUP_DETAILS_REPORT_1 = "\\PICKUP_DETAILS_REPORT_1.rpt";
        public const string PICKUP_DETAILS_REPORT_1_NONAC = "\\PICKUP_DETAILS_REPORT_1_NONAC.rpt";
        public const string PICKUP_DETAILS_REPORT_1_ONWARDRETURN = "\\PICKUP_DETAILS_REPORT_1_ONWARDRETURN.rpt";
        public const string PICKUP_DETAILS_REPORT_2 = "\\PICKUP_DETAILS_REPORT_2.rpt";
        public const string PICKUP_DETAILS_REPORT_OBDETIA = "\\PICKUP_DETAILS_REPORT_OBDETIA.rpt";
        public const string PICKUP_DROPTIME_MEMO_REPORT_NEW = "\\PICKUP_DROPTIME_MEMO_REPORT_NEW.rpt";
        public const string PICKUP_DROPTIME_MEMO_REPORT_NEW_GWISE = "\\PICKUP_DROPTIME_MEMO_REPORT_NEW_GWISE.rpt";
        public const string PICKUP_DROP_WISE_CHART = "\\PICKUP_DROP_WISE_CHART.rpt";
        public const string PICKUP_DROP_WISE_CHART_DETAIL = "\\PICKUP_DROP_WISE_CHART_DETAIL.rpt";
        public const string PICKUP_DROP_WISE_SUBCHART = "\\PICKUP_DROP_WISE_SUBCHART.rpt";
        public const string RCHECKLIST_REPORT = "\\RCHECKLIST_REPORT.rpt";
        public const string REPORT_DAILY_ROUTETIME_WISE_MEMO = "\\REPORT_DAILY_ROUTETIME_WISE_MEMO.rpt";
        public const string RESERVATIONDETAILS_169REPORT = "\\RESERVATIONDETAILS_169REPORT.rpt";
        public const string RESERVATIONDETAILS_REPORT = "\\RESERVATIONDETAILS_REPORT.rpt";
        public const string ROUTETIMESEATCHART_REPORT = "\\ROUTETIMESEATCHART_REPORT.rpt";
        public const string ROUTETIME_AMENITIES_REPORT_NEW = "\\ROUTETIME_AMENITIES_REPORT_NEW.rpt";
        public const string ROUTE_AMENITIES_REPORT = "\\ROUTE_AMENITIES_REPORT.rpt";
        public const string ROUTE_SEAT_ALLOCATION = "\\ROUTE_SEAT_ALLOCATION.rpt";
        public const string ROUTE_TIME_BOOKING_MEMO_REPORT = "\\ROUTE_TIME_BOOKING_MEMO_REPORT.rpt";
        public const string SEATCHARTWITHFRAME_REPORT = "\\SEATCHARTWITHFRAME_REPORT.rpt";
        public const string SEAT_NUMBER_WISE_REPORT = "\\SEAT_NUMBER_WISE_REPORT.rpt";
        public const string SEAT_WISE_INQUIRY_REPORT = "\\SEAT_WISE_INQUIRY_REPORT.rpt";
        public const string SUB_ROUTE_REPORT_NEW = "\\SUB_ROUTE_REPORT_NEW.rpt";
        public const string SUB_ROUTE_SEAT_CHART = "\\SUB_ROUTE_SEAT_CHART.rpt";
        public const string TIME_WISE_AGENT_BOOKING_MEMO = "\\TIME_WISE_AGENT_BOOKING_MEMO.rpt";
        public const string TIME_WISE_MEMO_REPORT = "\\TIME_WISE_MEMO_REPORT.rpt";
        public const string UPDOWN_REPORT = "\\UPDOWN_REPORT.rpt";
        /// <summary>
        /// A separate layout file from UPDOWN_REPORT, with _PENDING added to the name.
        /// </summary>
        public const string UPDOWN_REPORT_PENDING = "\\UPDOWN_REPORT_PENDING.rpt";
    }

}
