/*
 * Gathers the fixed texts, column and setting names, codes and delimiters that the booking window
 * reads, plus a few stateless helpers. Most holders are const fields or enums, so their values are
 * built into each caller when it compiles. Several take their numbers from AppShared enums by
 * casting, so renumbering those enums moves them too. R.GetRM hands a key back as its own text,
 * which makes the RM_ key values the words shown on screen. ValidMobileNo strips one prefix before
 * counting digits, and ITSManageSetting is the one holder here that reads a setting, when the
 * class is first used.
 */
using System;

namespace TelsaRio
{
    // Constant holders that the booking window's files name and no file holds (P3c). Values follow
    // their names and the columns and settings the callers read them against.

    public static class Messages
    {
        public const string Success = "Success";
        public const string Failure = "Failure";
        public const string RecordNotFound = "Record not found.";
        public const string NoSeatSelected = "No seat selected.";
        public const string PrintProblem = "There was a problem printing the ticket.";
    }

    public static class MBMsg
    {
        public const string AddWarningMessage = "The current KM could not be saved.";
    }

    public static class AppText
    {
        public const string PackageName = "TelsaRio";
    }

    public static class Application_shared
    {
        public const string TitelMess = "TelsaRio";
        public const int LINERECTANGLE = 400;
    }

    public enum ExFlag { Zero = 0, One = 1 }

    public enum AmountDecimal { NoAmount = 0 }

    public enum COUNTVALUE { ZEROS = 0, ONE = 1 }

    // Column names of the middle-city seat list: RN_Columns names the same columns, so its member
    // names are the column names.
    public enum RN_Columns { CN_MIDDLECITYID, CN_NORMALSEATCATEGORY_ID }

    public static class ConstVariablesUI
    {
        public const string COULMNSERIALNO = "SrNo";
        public const string COLUMN_MIDDLECITY_ID = "CN_MIDDLECITYID";
        public const string COLUMN_NORMALSEATCATEGORY_ID = "CN_NORMALSEATCATEGORY_ID";
        public const string COLUMN_SEAT_DETAILS = "SeatDetails";
        public const string MIDDLECITYID = "MiddleCity";
        public const string EQUALTO = "=";
        /// <summary>
        /// AND carries its own spaces, so parts joined with it and EQUALTO need no extra spacing:
        /// "CN_MIDDLECITYID" + "=" + "5" + " AND " + "..." reads "CN_MIDDLECITYID=5 AND ...".
        /// </summary>
        public const string AND = " AND ";
        public const string COMMA = ",";
        public const int COUNTVALUE_ZERO = 0;
        public const string CLOSETITEL = "Close";
        public const string TitelMiddlecitybording = "Middle City Seat Availability";
    }

    public static class Enums
    {
        public static class DelimiterASCII
        {
            public const string ForCommaDelimiter = ",";
            public const string DelimiterForPaxFields = "|";
        }

        // Theme names of the older settings screen, on the themes the program has.
        public static class ITSThemeSetting
        {
            /// <summary>
            /// These take their numbers from AppShared.Theme, so they always equal the theme values
            /// they are named after, even if that enum is renumbered.
            /// </summary>
            public const int BlackXP = (int)AppShared.Theme.Black;
            public const int Lavendar = (int)AppShared.Theme.Purple;
            public const int GlazedOrange = (int)AppShared.Theme.Blaze_Orange;
        }
    }

    public static class ITSEnum
    {
        public enum YesNo { No = 0, Yes = 1 }

        /// <summary>
        /// Errors has the same number as the WinForms Error icon, so casting it back to
        /// System.Windows.Forms.MessageBoxIcon gives MessageBoxIcon.Error.
        /// </summary>
        public enum MessageBoxIcon { Errors = (int)System.Windows.Forms.MessageBoxIcon.Error }

        public static class ModelType
        {
            /// <summary>
            /// Testing is the UAT connection type under another name.
            /// </summary>
            public const AppShared.ConnectionType Testing = AppShared.ConnectionType.UAT;
        }
    }

    public static class MSG
    {
        public const string GC_Caption = "TelsaRio";
        public const string GT_ContactAdministrator = "You have no right for this. Please contact the administrator.";
        public const string GT_AutoResumeTime = "Auto resume time";
        public const string GT_AutoResumeTime2 = "The route timing is resumed automatically at this time.";
        public const string GT_Time = "Time";
        public const string GT_DeleteBooking = "Delete booking";
        public const string GT_DeleteBookingQuery = "Do you want to delete this booking?";
        public const string GT_EnterMobileNo = "Please enter the mobile number.";
        public const string GT_SaveMyRoute = "Save my route";
        public const string GT_SaveMyRoute_ = "Save this route as my route?";
    }

    public static class TranLang
    {
        public const string gs_searching = "Searching...";
        public const string information = "Information";
        public const string gs_Lock = "Lock";
        public const string gs_UnLock = "UnLock";
        public const string m_PleaseEnterStartNumber = "Please enter the start number.";
        public const string m_SorryUnableToFindChart = "Sorry, unable to find the chart.";
    }

    // Keys of the fare screen's texts; R.GetRM gives the text of a key.
    public static class RM_FARE
    {
        public const string TOOMiddleCity = "Middle City: ";
        public const string TOOMiddleEnCity = "Middle City (En): ";
        public const string TOOMiddleArCity = "Middle City (Ar): ";
        /// <summary>
        /// Because GetRM returns the key itself, the three To separators show the same text
        /// whichever language path asks for one.
        /// </summary>
        public const string SB_TO_CITY = " To ";
        public const string SB_TO_CITY_AR = " To ";
        public const string SB_TO_CITY_EN = " To ";
        public const string SB_Y = ", ";
        public const string BOOKINGAPICALLING_EXCEPTION = "Booking API call failed.";
        public const string COMBO_DEFAULTVALUE = "--Select--";
    }

    public static class RM_SHARED
    {
        public const string Middle_Cities_Description = "Middle Cities";
        public const string MSG_AFB_QUENOTFOUND = "No feedback questions found.";
    }

    public static class TermId
    {
        public const string SeatUpdation = "Seat Updation";
    }

    public static class R
    {
        // No translation table ships with the program: a key is its own text.
        public static string GetRM(string key)
        {
            // A null key gives empty text rather than null, so the result can be joined or
            // compared without a null check; GetRM(RM_FARE.SB_Y) returns ", ".
            return key ?? "";
        }

        public static string GetDateFormatForSQL()
        {
            // A custom DateTime format with a four-digit year and two-digit month and day; MM is
            // the month, whereas mm would be minutes.
            return "yyyy-MM-dd";
        }
    }

    // Hidden-string lookups: their tables are not in the project, so they give empty strings.
    public static class ITSResMan
    {
        public static string GetString(string name)
        {
            return "";
        }
    }

    public static class LocalizeControl
    {
        /// <summary>
        /// Every word id gives empty text, so text built from it has nothing for that word.
        /// </summary>
        public static string GetLanguageWord(int wordId)
        {
            return "";
        }
    }

    public static class CodeChecker
    {
        public static string NecromancerCode()
        {
            return "";
        }

        public static string SoldierCode()
        {
            return "";
        }
    }

    public static class UpgradeLocalShared
    {
        public const string sDownLoadError = "The download failed.";
        public const string sDownLoadSuccess = "The download is complete.";
    }

    public static class ITSValidation
    {
        // A mobile number is ten digits, optionally after a leading 0 or +91.
        public static bool ValidMobileNo(string mobileNo, out string errMsg)
        {
            // The out parameter must be set on every path; it starts empty and stays empty when
            // the number passes.
            errMsg = "";
            // A null number becomes empty text, which fails the length check below instead of
            // throwing.
            string no = (mobileNo ?? "").Trim();
            // The else-if removes at most one prefix, so "+910123456789" leaves "0123456789",
            // which is ten digits and passes. "01234567890" loses its 0 and passes too, while
            // "1234567890" is taken as it is.
            if (no.StartsWith("+91")) no = no.Substring(3);
            else if (no.StartsWith("0")) no = no.Substring(1);
            // char.IsDigit accepts any Unicode decimal digit, not only 0 to 9. The length test
            // runs first, so empty or short input fails without scanning its characters.
            if (no.Length != 10 || !System.Linq.Enumerable.All(no, char.IsDigit))
            {
                errMsg = "Please enter a valid 10 digit mobile number.";
                return false;
            }
            return true;
        }
    }
}

namespace TelsaRio
{
    // Names the booking-charge code reads the seat table and settings with.
    public static class ConstINI
    {
        public const string inMD_ActualRate = "MD_ActualRate";
        public const string inIsCouponCodeApply = "IsCouponCodeApply";
        public const string inY = "Y";
        public const string inMD_CouponCode = "MD_CouponCode";
        public const string inIsUnitIDFld = "IsUnitID";
        /// <summary>
        /// A DateTime pattern: two-digit day, the culture's abbreviated month name and a four-digit
        /// year, joined by hyphens.
        /// </summary>
        public const string inddmmmyyyy = "dd-MMM-yyyy";
        /// <summary>
        /// The value is the column name JM_DATETIME, not a date pattern.
        /// </summary>
        public const string inddmmmyyyyhhmm = "JM_DATETIME";
        /// <summary>
        /// The text ends with a space, so a count placed directly after it reads as a sentence.
        /// </summary>
        public const string inmsgBulkOrderNoMultipleTicket = "A bulk order can hold at most ";
        public const string inDTS = "TelsaRio";
        public const string inMaxDiscountPerBooking = "MaxDiscountPerBooking";
        public const string inDiscount = "Discount";
        public const string inDiscountFromTotalOrdAmt = "DiscountFromTotalOrdAmt";
        public const string inTotalAmount = "TotalAmount";
        /// <summary>
        /// Both service tax names hold "ServiceTax", so reading either one reads the same column.
        /// </summary>
        public const string inServiceTaxFld = "ServiceTax";
        public const string inServiceTaxFld1 = "ServiceTax";
        public const string inErrorLog = "SetTransactionChargeDetails: ";
        public const string inwithout_apnr = "WITHOUT_PNR";
        public const string inDoubleQouteSpace = "";
        /// <summary>
        /// SendKeys notation: % is Alt and {DOWN} the Down arrow, and Alt+Down opens a WinForms
        /// combo's drop-down list.
        /// </summary>
        public const string inOpenDropDownKeys = "%{DOWN}";
        public const int inbookingsrno = 0;
        public const int inOSSltStart = 0;
        public const bool inCheckforBooking = false;
        /// <summary>
        /// Staff bookings carry the Branch booking type's number, so the value follows
        /// AppShared.BookingType.
        /// </summary>
        public const int instaffbooking = (int)AppShared.BookingType.Branch;
        public const int indenbookingtype = -1;
        public const int incouperoverride = -1;
        /// <summary>
        /// The three transaction statuses have distinct codes 1, 2 and 3, so one number can tell
        /// package, machine schedule and other-owned transactions apart.
        /// </summary>
        public const int inTransactionStatusPackage = 1;
        public const int inTransactionStatusMachineschedule = 2;
        public const int inTransactionStatusOtherOwned = 3;
        public const AppShared.AgentType inOfflineStatus = AppShared.AgentType.General;
    }
}

namespace TelsaRio
{
    // Column names of the online route tables (extra routes and their sub-routes).
    public static class clsOnlineDT
    {
        public const string COL_ROUTE_ID = "RM_RouteID";
        /// <summary>
        /// The column and the condition name hold the same text, so either one finds the sub-route
        /// column.
        /// </summary>
        public const string COL_SROUTE_ID = "SubRouteID";
        public const string CON_SROUTE_ID = "SubRouteID";
    }
}

namespace TelsaRio
{
    // Texts of the pickup-point and print labels of the booking screen (TelsaRio.exe.cs).
    public static class FrmPrintResource
    {
        public const string PickUpPointString = "Pick Up: ";
        public const string CommanPointString = "Common Point: ";
        public const string ProvidersQutoString = "Provider: ";
        public const string Collect_NotificationRemarkString = "Remark: ";
        public const string PassengerPointCollectionString = "Collect from passenger: ";
        /// <summary>
        /// This text begins with a space so it can follow a value placed after
        /// PassengerPointCollectionString.
        /// </summary>
        public const string PassengerPointCollectionString2 = " at the pick up point";
        public const string PickUpInstructionString = "Instruction: ";
    }

    public static class FrmBookingResource
    {
        public const string PrintCurrentSaleInstruction = "Print the pick up point on the ticket of this sale.";
        public const string PaymentRequired = " - payment required at the pick up point";
    }

    public static class frmMsgResource
    {
        public const string No_Pickup_Point_Available = "No pick up point is available for this route.";
    }

    public static class Config
    {
        public static class CommonPointResource
        {
            public const string InvalidPickupMessage = "The pick up point is not valid for this route.";
            public const string CommanPointInstruction = "Passengers board at the common point.";
        }
    }

    // The booking type whose fare the passenger pays at the pick up point.
    public static class ITSBookingType
    {
        public const AppShared.BookingType Payment_Type_Passenger = AppShared.BookingType.Confirm;
    }

    // Sizes of the pickup-point labels of the booking screen.
    public class PickUpLabelLayout
    {
        /// <summary>
        /// These are instance fields rather than constants, so each layout object starts from these
        /// sizes and can be changed on its own.
        /// </summary>
        public int PickUpPointY = 8;
        public int PickUpPointH = 20;
        public int CommPointH = 20;
        public int PickupTimeW = 120;
        public int DepartureDateX = 12;
        public int DropOffPointMSww = 300;
    }
}

namespace TelsaRio
{
    // Counter settings of the booking screen, read from the exe settings like SyteVel's.
    public static class ITSManageSetting
    {
        /// <summary>
        /// The static initializer reads the setting once, when the class is first used. The field
        /// keeps that value unless code assigns it, so a later change to the setting is not seen
        /// through it.
        /// </summary>
        public static object OS_IsUsePaymentNote = PublicExeSetting.GetExeSetting("IsUsePaymentNote", 0);
    }
}

namespace TelsaRio
{
    // Themes of the grid colours that AppShared.Theme does not list (it ends at Purple = 18), so a
    // theme setting of this build never matches them.
    public enum xThemeID { Theme_Eternizing = 19, Theme_Metro = 20 }
}
