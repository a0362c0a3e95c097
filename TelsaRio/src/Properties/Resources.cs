/*
 * Serves the program's texts and images as read-only static properties. Every text property
 * returns a fixed literal, and the numbered lookup all returns an empty string whatever the
 * offset. Every image property calls Blank on each read, so images come back as new 16×16 bitmaps.
 * LanguageResources holds screen labels the same way.
 */
using System.Drawing;

namespace TelsaRio.Properties
{
    /// <summary>
    /// The program's resources: texts, and images that are blank placeholders (the original images are
    /// not part of the sources).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Creates a new bitmap on each call, so two reads of one image property never give the
        /// same object. Each result belongs to the caller and holds its unmanaged image until it is
        /// disposed or finalized.
        /// </summary>
        private static Bitmap Blank() => new Bitmap(16, 16);

        /// <summary>Hidden text by number: not available, reads as empty.</summary>
        internal static string all(int offset) => string.Empty;

        /// <summary>
        /// Returns the same text as Qty, so a column looked up through _ID or through Qty is the
        /// same column.
        /// </summary>
        internal static string _ID => "Qty";
        /// <summary>
        /// Same text as Comma_WithSpace: a comma followed by one space, for joining items into a
        /// list.
        /// </summary>
        internal static string _splitter => ", ";
        internal static string Amenity => "Amenity";
        /// <summary>
        /// The spaces on both sides let it join two filter clauses directly: "A = 1" + AND + "B =
        /// 2" gives "A = 1 AND B = 2".
        /// </summary>
        internal static string AND => " AND ";
        internal static string BookingFare => "Booking fare";
        internal static string BtnChangeTimeCount => "Change time";
        internal static string busClasserr => "";
        internal static string busClasserrType => "BusClassType";
        internal static string Button2 => "Button2";
        internal static string buttonOK => "buttonOK";
        internal static string Caption_Bus => "Bus";
        internal static string Comma => ",";
        internal static string Comma_WithSpace => ", ";
        /// <summary>
        /// Same single comma as Comma, so either name gives identical text.
        /// </summary>
        internal static string Commma => ",";
        internal static string Common_ComicSans => "Comic Sans MS";
        internal static string ConditionCheck => "ConditionCheck";
        internal static string ConfirmChartSMS => "Send the chart SMS?";
        internal static string D_Less => "D_Less";
        internal static string DASH => "-";
        internal static string Dash_string => " - ";
        internal static string dataGridView => "dataGridView";
        /// <summary>
        /// DefaultCountValue, Zero, zero_digit, ZeroString and LanguageResources.strZero all return
        /// the text "0".
        /// </summary>
        internal static string DefaultCountValue => "0";
        /// <summary>
        /// The trailing space here and the spaces around IF let these pieces be concatenated into a
        /// longer text without adding separators.
        /// </summary>
        internal static string Else => "ELSE ";
        internal static string End_Qoute => "'";
        internal static string errFieldWasEdited => "The field was edited.";
        /// <summary>
        /// A DataColumn expression that converts Remark's text to a double and multiplies it by
        /// Qty, so Remark "3" with Qty 4 gives 12. A Remark that is not a number makes the
        /// expression fail when it is evaluated.
        /// </summary>
        internal static string expression_Inv_Rate => "Convert(Remark, 'System.Double') * Qty";
        internal static string f_BookingFareProcess => "f_BookingFareProcess";
        internal static string f_IssueFareProcess => "f_IssueFareProcess";
        internal static string f_SeatProcess => "f_SeatProcess";
        internal static string FareChangeMSGAlert => "The fare has been changed. Continue?";
        internal static string FIO => "FIO";
        internal static string FolderName => "Folder";
        internal static string FormAmenities_SaveChanges_Save_Confirmation => "Save confirmation";
        internal static string FormAmenities_SaveChanges_Suffix => " for the amenities?";
        internal static string iconDanger => "Warning";
        internal static string ID => "ID";
        internal static string IF => " IF ";
        internal static string infoFieldEdited => "Field edited";
        internal static string IssueFare => "Issue fare";
        internal static string ITSAmenities_dataGridView1_EditingControlShowing => "ITSAmenities dataGridView1_EditingControlShowing: ";
        /// <summary>
        /// SendKeys notation in which + means Shift, so sending it presses Shift+Tab and moves
        /// focus to the previous control.
        /// </summary>
        internal static string KeyShiftTab => "+{TAB}";
        /// <summary>
        /// Together with Right_Aero it brackets a group of clauses, as in "(" + a + AND + b + ")".
        /// </summary>
        internal static string Left_Aero => "(";
        internal static string Message_FareChangeDoesNotAllowReturnBooking => "A return booking is not allowed with a changed fare.";
        internal static string Message_TellMatserToSetUp => "Ask the administrator to set this up.";
        internal static string MessageBoxCaption => "TelsaRio";
        internal static string MessageFareNotAllowed => "This fare is not allowed.";
        internal static string MessageToNotSetFare => "The fare is not set for this route.";
        /// <summary>
        /// Numeric format with exactly two decimals: 12.5 prints as "12.50" and 3 as "3.00".
        /// </summary>
        internal static string money_zero_format => "0.00";
        internal static string MsgNoAccess => "You do not have access to this.";
        internal static string mtsTicket => "Ticket";
        internal static string newBookingPage => "New booking page";
        internal static string NoSeatPlanAvailable => "No seat plan is available.";
        internal static string noSeatRemark => "No remark";
        internal static string NotAllowChartSMS => "Chart SMS is not allowed.";
        internal static string oldBookingPage => "Old booking page";
        internal static string openBooking => "Open booking";
        internal static string Qty => "Qty";
        internal static string Rate => "Rate";
        internal static string Reaching_Time => "Reaching_Time";
        internal static string Remark => "Remark";
        internal static string ReturnBookingIsNotAllowed => "Return booking";
        internal static string Right => "Right";
        internal static string Right_Aero => ")";
        /// <summary>
        /// Ends with "= " so a value follows. Joined with RTD_RouteShareType and the values 5 and
        /// 7, it builds "RTD_FareProcessByRTShareCompanyID = 5 AND RTD_RouteShareCompanyID = 7".
        /// </summary>
        internal static string RTD_FareProcessByRTShareCompanyID => "RTD_FareProcessByRTShareCompanyID = ";
        internal static string RTD_RouteShareType => " AND RTD_RouteShareCompanyID = ";
        internal static string SaveOldChart => "Save the old chart?";
        internal static string Seat => "Seat";
        internal static string seatRemarkTitle => "Seat remark";
        internal static string SFS_FareType => "SFS_FareType";
        internal static string SpareOrNote => "Spare or note";
        /// <summary>
        /// Opens a quoted value that End_Qoute closes: Start_Quote + d + End_Qoute gives
        /// "JourneyDate = 'd'" for a date text d.
        /// </summary>
        internal static string Start_Quote => "JourneyDate = '";
        /// <summary>
        /// Wraps a passenger name with textEditPass: textDupPass + "A" + textEditPass reads
        /// "Passenger A is entered twice. Edit the passenger."
        /// </summary>
        internal static string textDupPass => "Passenger ";
        internal static string textEditPass => " is entered twice. Edit the passenger.";
        internal static string textWarning => "Warning";
        /// <summary>
        /// Month first, then day, then a four-digit year.
        /// </summary>
        internal static string USBFormatDate => "MM/dd/yyyy";
        internal static string You_Dont_Have_Right_TO_IssueTicket => "You do not have the right to issue a ticket: ";
        internal static string Zero => "0";
        internal static string zero_digit => "0";
        internal static string ZeroString => "0";

        internal static Bitmap bigrotation2 => Blank();
        internal static Bitmap bus_loader => Blank();
        internal static Bitmap Button_Close_icon => Blank();
        internal static Bitmap Button_Delete_icon => Blank();
        internal static Bitmap down => Blank();
        internal static Bitmap Down_ => Blank();
        internal static Bitmap elvodor_logo => Blank();
        internal static Bitmap Error => Blank();
        internal static Bitmap Exclamation => Blank();
        internal static Bitmap green_acti => Blank();
        internal static Bitmap Information => Blank();
        internal static Bitmap NextChart4 => Blank();
        internal static Bitmap PD_Variation_W => Blank();
        internal static Bitmap pnr_loader => Blank();
        internal static Bitmap PrevChart4 => Blank();
        internal static Bitmap progress_bar => Blank();
        internal static Bitmap red_acti => Blank();
        internal static Bitmap SaveTicket => Blank();
        internal static Bitmap SBB_disabled1 => Blank();
        internal static Bitmap ScreenSaver => Blank();
        internal static Bitmap slogan => Blank();
        internal static Bitmap snow => Blank();
        internal static Bitmap Ticket01 => Blank();
        internal static Bitmap Ticket03 => Blank();
        internal static Bitmap Ticket04 => Blank();
        internal static Bitmap up => Blank();
        internal static Bitmap Up_ => Blank();
        internal static Bitmap waiting => Blank();
    }

    /// <summary>
    /// Texts of the program's screens.
    /// </summary>
    internal static class LanguageResources
    {
        internal static string lbl_Booking => "Booking";
        internal static string StrByCompany => "By company";
        internal static string StrCompany => "Company";
        internal static string StrInvoice => "Invoice";
        internal static string StrMandatory => "Mandatory";
        internal static string StrNonPacked => "Non packed";
        internal static string StrPaid => "Paid";
        internal static string strQulityCheckbox => "Quality check";
        internal static string StrSelectState => "Select state";
        internal static string StrStar => "*";
        internal static string strWaybill => "Waybill";
        internal static string strZero => "0";
    }
}
