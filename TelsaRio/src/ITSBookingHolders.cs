namespace TelsaRio
{
    /// <summary>
    /// Hidden switches and texts of the route time panel (ITSBooking.RouteTimeAndCounterCombos.cs). They come from the
    /// program's protected settings, which the sources do not hold: every switch reads 0 and every
    /// text reads empty.
    /// </summary>
    internal enum ProtectTask
    {
        Zero, RowZero, MarginZero, MarginOne, TaskOne, TaskTwo, TaskThree, TaskFour, TaskFive, TaskSix, TaskSeven, TaskWord,
        TotalTime, FontFamily, FontSize, FontStyle, IsBooking, BranchSeatAllow, EnableMergeSeatWithRouteWithTop, ExtraSeat,
        ServiceNoInRouteName, RTCallowed, RTCchange, RoutePrimary, RouteSecondary, PrimaryService, SecondaryService,
        TertiaryService, OrdinaryService
    }

    internal static class AppProtectRun
    {
        internal static int RunTask(ProtectTask task) => 0;
        internal static string TaskString(ProtectTask task) => string.Empty;
    }

    /// <summary>Hidden texts and numbers of the trip panel (ITSBooking.Validating.cs): empty text, zero.</summary>
    internal static class Ultilities
    {
        internal static string GetMeassage(int offset) => string.Empty;
        internal static int GetNumber(int offset) => 0;
    }

    /// <summary>Messages of the modify path (ITSBooking.ModifyClick.cs).</summary>
    internal static class MsgCode
    {
        internal const string Sorry = "Sorry";
        internal const string Failed = "Failed";
        internal const string SeatStatus = "Seat Status";
        internal const string notblock = "not block";
        internal const string Left23jnv = "left";
        internal const string SelectedSeatNotAvlb = "Selected seat is not available.";
        internal const string SeatNotAvailaibleToModify = "Seat is not available to modify.";
        internal const string DUPLICATE = "Duplicate";
        internal const string EXISTS = "Exists";
        internal const string ALTERNATE_SEAT = "Alternate Seat";
        internal const string DupPNRFind = "This seat is already booked, please select another seat.";
        internal const string msgBOOError = "Error while booking.";
        internal const string msgMoidfyPNR = "Do you want to modify this PNR?";
        internal const string msgBookingNotAvaialble = "Booking is not available.";
        internal const string msgBookingModifiesNotAvaialble = "Booking modification is not available.";
        internal const string msgBookingModifyNotAllow = "Booking modification is not allowed.";
        internal const string msgArrangementChanged = "The arrangement has been changed.";
        internal const string msgTimeChanged = "The route time has been changed.";
        internal const string msgRouteTimeInActive = "This schedule is inactive now.";
    }

    /// <summary>Caption and caller name of the modify path (ITSBooking.ModifyClick.cs).</summary>
    internal static class GlobalVariable
    {
        internal const string messageCaption = "TelsaRio";
        internal const string BookingTicket = "BookingTicket";
    }

    /// <summary>Booking status codes of the recent-PNR panel (ITSBooking.LoadAndBookAction.cs).</summary>
    internal static class DBQueryValue
    {
        internal const int Booking = 1;
        internal const int Hold = 2;
        internal const int Dispatch = 3;
        internal const int Arrived = 4;
        internal const int Cancelled = 5;
    }

    /// <summary>Columns, separator and codes of the marquee and browser checks (ITSBooking.StopwatchRefresh.cs).</summary>
    internal static class AppCode
    {
        internal const string IK_Col_xXML_CONFIG = "xXML_CONFIG";
        internal const string IK_Col_xXML_FILE = "xXML_FILE";
        internal const char IKbar = '|';
        internal const string ITS_Msg_Title_ERROR = "Error";
        internal const int SIDTwo = 2;
        internal enum NXIK { PA_POPUP_MARQUEE = 1 }
        internal static class NXSA { internal const AppShared.SiteAccess Administrator = AppShared.SiteAccess.Full; }
    }

    /// <summary>Service type and trip status codes of the seat copy (ITSBooking.SeatMouseDownAndAmount.cs).</summary>
    internal static class ITSCode
    {
        internal static class ClsDefination
        {
            internal static class ServiceType { internal const int ADVANCE_AND_ON_BOARD = 1; }
            internal enum TripStatus { COMPLETED = 2 }
        }
    }

    /// <summary>Code column and form codes of the modify links (ITSBooking.ShortcutLinks.cs).</summary>
    internal static class AppKeys
    {
        internal const string COL_CODE = "Code";
        internal const int TAKE_FORM_ROUTES_V = 1;
        internal const int TAKE_FORM_GROUPCODES_V = 2;
        internal const int TAKE_FORM_SUBURBS_V = 3;
    }
}

namespace TelsaRio
{
    /// <summary>What a booking lookup is for (ITSBooking.SmsEmailAndSaveAs.cs): a plain PNR lookup to book on.</summary>
    internal static class RuleAction
    {
        internal const int BookTicket = 0;
    }
}

namespace TelsaRio
{
    /// <summary>The booking window's general font (ITSBooking.SeatWiseRate.cs seat-wise rate panel).</summary>
    internal static class ITSWIN
    {
        internal static class Globals
        {
            internal const string GwFont = "Tahoma";
        }
    }

    /// <summary>Whether a seat fare is a changed (special) fare, and how it was changed (ITSBooking.SeatWiseRate.cs).</summary>
    internal enum SpecialFareChange { No = 0, Yes = 1 }

    internal enum SpecialFareChangeType { PopUpScreen = 1 }

    /// <summary>
    /// Site access kinds of the web access link (ITSBooking.SaveFareAndFareLinks.cs): the browser for full access,
    /// the in-app window for limited access, as AppShared.RedirectToCargo does.
    /// </summary>
    internal static class ITS_New_UC_ALL
    {
        internal static class Access_MethodName
        {
            internal const AppShared.SiteAccess Default = AppShared.SiteAccess.Full;
            internal const AppShared.SiteAccess Ex1_WBC = AppShared.SiteAccess.Limited;
        }
    }

    /// <summary>Themes of the group menu colours (ITSBooking.SaveFareAndFareLinks.cs), numbered as AppShared.Theme.</summary>
    internal static class Access_MethodName
    {
        internal enum Themes_Base_Color { _WhiteSmoke = 15, _Green = 11, _Sky_Blue = 1 }
    }

    /// <summary>The booking lookup of a new booking (ITSBooking.SaveFareAndFareLinks.cs): a plain PNR lookup.</summary>
    internal static class ITS_Booking_Mode
    {
        internal const int New_Booking = 0;
    }

    /// <summary>Payment kinds of the payment list (ITSBooking.SaveFareAndFareLinks.cs).</summary>
    internal enum PayType { Cash = 1 }

    /// <summary>Row selection of the passenger grid (ITSBooking.ButtonPaint.cs).</summary>
    internal enum GridSelectModes { SingleRow = 0, MultipleRows = 1 }

    /// <summary>
    /// The route time list of the booking window (ITSBooking.RouteSlider.cs): a combo that also gives the
    /// chosen route time and holds the journey date it lists.
    /// </summary>
    public class RouteTimeComboBox : System.Windows.Forms.ComboBox
    {
        public int RT_RouteTimeID => AppShared.ConvertToInt32(SelectedValue);

        public System.DateTime DTJourneyDate { get; set; }
    }
}

namespace TelsaRio
{
    /// <summary>
    /// Columns of the pickup and drop status rows shown in the tooltips of ITSBooking.SearchButtons.cs (that
    /// file names them WebClient.*), and the route filter they are found by.
    /// </summary>
    internal static class StatusColumns
    {
        internal const string RouteID = "RouteID = ";
        internal const string StatusName = "StatusName";
        internal const string StatusDesc = "StatusDesc";
        internal const string CreatedByName = "CreatedByName";
    }
}

namespace TelsaRio
{
    /// <summary>Column of the booking rows that holds the PNR's status (ITSBooking.LoadAndBookAction.cs).</summary>
    internal static class Definitions
    {
        internal const string clmnPNROStatus = "JM_StatusIDBook";
    }
}

namespace TelsaRio
{
    /// <summary>Columns of the booking and route time rows that ITSBooking.DisplayAvailability.cs reads.</summary>
    internal static class _SETItsConstant
    {
        internal const string CAM_IsOnline = "CAM_IsOnline";
        internal const string CAM_AllowModify = "CAM_AllowModify";
        internal const string BM_BranchID = "BM_BranchID";
        internal const string CM_CompanyID = "CM_CompanyID";
        internal const string BTM_BookingTypeID = "BTM_BookingTypeID";
        internal const string IsBookingTypePrepaid = "IsBookingTypePrepaid";
        internal const string JM_JourneyFrom = "JM_JourneyFrom";
        internal const string JM_JourneyTo = "JM_JourneyTo";
        internal const string RM_RouteID = "RM_RouteID";
        internal const string RT_RouteTimeID = "RT_RouteTimeID";
        internal const string JM_JourneyCityTime = "JM_JourneyCityTime";
        internal const string RT_BusCategoryID = "RT_BusCategoryID";
        internal const string RTM_FromCityID = "RTM_FromCityID";
        internal const string RTM_ToCityID = "RTM_ToCityID";
        internal const string RM_ROUTE_NAME = "RM_ROUTE_NAME";
        internal const string RT_RouteTimeNo = "RT_RouteTimeNo";
    }
}

namespace TelsaRio
{
    /// <summary>Whether online booking, or online seat booking, is blocked for this branch (ITSBooking.SearchAndReportCombos.cs).</summary>
    internal static class Globals
    {
        internal static bool ISONLINEBOOKINGBLOCKED;
        internal static bool ISONLINEBOOKINGSEATSBLOCKED;
    }
}

namespace TelsaRio
{
    /// <summary>Text helpers the extra-route times of ITSBooking.MainData.cs are read with.</summary>
    internal static class BookingTextExtensions
    {
        /// <summary>The text as a whole number, or defaultValue when it is not one.</summary>
        internal static int ToInt(this string text, int defaultValue)
        {
            int value;
            return int.TryParse(text, out value) ? value : defaultValue;
        }

        /// <summary>The last length characters of the text (all of it when shorter).</summary>
        internal static string Right(this string text, int length)
        {
            return text.Length <= length ? text : text.Substring(text.Length - length);
        }
    }
}

namespace TelsaRio
{
    /// <summary>
    /// Texts and names of the trip summary panel (ITSBooking.TripSummary.cs): the labels it makes, their
    /// texts, and the separators of the note it shows.
    /// </summary>
    internal static class ITSResourceSetting
    {
        internal const string Comma = ",";
        internal const string Minus = "-";
        internal const string Question = "?";
        internal const string ERRORMSG = "Trip summary: ";
        internal const string NaviBtnName = "BtnNavi";
        internal const string RsNoteFormat = "0.00";
        internal const string RsNoteReplace = "";
        internal const string BookingTicketCommandTitle0 = "Booking";
        internal const string SummaryEOFFSIRNAME = "lblSummaryEoffSire";
        internal const string SummaryLabelQuoteColumn = "TK05QUOTE";
        internal const string SummaryLabelQuoteNew = "New";
        internal const string SummaryLabelQuoteOld = "Old";
        internal const string SummaryLabelQuotePrefix = "Quote : ";
        internal const string SummaryLabelStatusColumn = "TK04STATUS";
        internal const string SummaryNoteUSERTEXT = "User";
        internal const string SummaryNoteUSER2TEXT = "Booked By";
        internal const string SummaryNoteUSER3TEXT = "Modified By";
        internal const string SummaryNoteUSER4TEXT = "Cancelled By";
        internal const string SummaryNoteUSER4Text = "Cancelled By";
        internal const string SummaryNoteWAITBOOKTEXT = "Waiting";
        internal const string SummaryNoteWRONGSDMACHINE = "lblSummaryWrongMachine";
        internal const string SummaryNoteWRONGSDMACHINETEXT = "Booked on another machine";
        internal const string SummarySpacerName = "lblSummarySpacer";
        internal const string SummarySpacerTEXT = "";
        internal const string SummaryUSERName = "lblSummaryUser";
        internal const string SummaryUSER2Name = "lblSummaryUser2";
        internal const string SummaryUSER3Name = "lblSummaryUser3";
        internal const string SummaryUSER5Name = "lblSummaryUser5";
        internal const string SummaryWAITBOOKName = "lblSummaryWaitBook";
    }

    /// <summary>The themes the trip summary panel colours itself for (ITSBooking.TripSummary.cs).</summary>
    internal static class UIThemeID
    {
        internal const int IceThemeID = (int)AppShared.Theme.LightBlue;
        internal const int OriginalThemeID = (int)AppShared.Theme.ITS_1;
        internal const int NewVersionThemeID = (int)AppShared.Theme.ITS_Special;
    }

    /// <summary>Whether the trip summary has a quote (ITSBooking.TripSummary.cs).</summary>
    internal enum QuoteStatus { None = 0, Old = 1, New = 2 }

    /// <summary>Columns of the ticket tables the trip summary reads (ITSBooking.TripSummary.cs).</summary>
    internal static class Tables
    {
        internal static class TK004
        {
            internal const string RTSEATNUMBER = "RTSEATNUMBER";
        }
    }
}

namespace TelsaRio
{
    /// <summary>Themes the new-entry panel colours itself for (ITSBooking_ClearData.cs), numbered as AppShared.Theme.</summary>
    internal enum ThemeID { NORMAL_THEME = 1, HIGH_CONTRAST = 2, Compact = 3 }
}

namespace TelsaRio
{
    /// <summary>Ticket states of a booking row (ITSBooking.PhoneTicketConfirm.cs lists them: 1 sold, 2 cancelled, 3 hold, 4 printed, 5 voided).</summary>
    internal enum TicketStatus { Sold = 1, Cancel = 2, Hold = 3, Printed = 4, Voided = 5 }

    /// <summary>
    /// The cancellation timings a cancel-rights check answers with (ITSBooking_cae88….cs). Their
    /// texts are not in the sources: a timing without a description reads as empty.
    /// </summary>
    internal enum BreakCancellationTime { None = 0 }

    internal static class EnumCollection
    {
        internal static class Functions
        {
            /// <summary>The Description attribute of an enum value, or empty text when it has none.</summary>
            internal static string GetDescription(System.Enum value)
            {
                System.Reflection.FieldInfo field = value.GetType().GetField(value.ToString());
                if (field == null) return string.Empty;
                object[] attributes = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                return attributes.Length > 0 ? ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description : string.Empty;
            }
        }
    }
}
