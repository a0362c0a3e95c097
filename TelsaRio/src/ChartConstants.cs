/*
 * Named constants grouped in static holder classes: plain numbers, data-table column names, text
 * pieces, font and file names, format strings, seat-layout codes and theme numbers. None of them
 * holds state or runs code; other code joins these values into filters, captions and column
 * lookups. Each value is a const, so it is compiled into the code that reads it. A changed value
 * therefore reaches an assembly only when that assembly is rebuilt.
 */
using System;

namespace TelsaRio
{
    /// <summary>
    /// Constant holders the chart windows (arrangement report, route slider) read: column names,
    /// numbers, symbols and file names, each holding the plain value its name gives.
    /// </summary>
    public static class SystemConstants
    {
        public static class LogicalValues
        {
            /// <summary>
            /// Each constant holds the number its name spells; Fourty holds 40 and is used under
            /// that spelling.
            /// </summary>
            public const int Zero = 0;
            public const int One = 1;
            public const int Two = 2;
            public const int Three = 3;
            public const int Four = 4;
            public const int Five = 5;
            public const int Eight = 8;
            public const int Ten = 10;
            public const int Twelve = 12;
            public const int Eighteen = 18;
            public const int Twentyfive = 25;
            public const int Fourty = 40;
        }

        public static class DataTableColumnName
        {
            /// <summary>
            /// Each value equals its own name, so a column looked up through one of these is found
            /// only if the table has a column spelled the same way, for example CTM_ComapnyTitle
            /// and tkp_PassengerName as written.
            /// </summary>
            public const string BAN_BlockSize = "BAN_BlockSize";
            public const string BAN_IsSleeper = "BAN_IsSleeper";
            public const string BAN_Isfemale = "BAN_Isfemale";
            public const string BAN_SeatStatus = "BAN_SeatStatus";
            public const string BAN_SeatType = "BAN_SeatType";
            public const string BDT_LadiesSeat = "BDT_LadiesSeat";
            public const string BookingDetailsID = "BookingDetailsID";
            public const string BookingIdDisplay = "BookingIdDisplay";
            public const string BusTypeName = "BusTypeName";
            public const string CM_UserName = "CM_UserName";
            public const string CTM_ComapnyTitle = "CTM_ComapnyTitle";
            public const string CoachNo = "CoachNo";
            public const string ColOffset = "ColOffset";
            public const string Col_No = "Col_No";
            public const string CompanyName = "CompanyName";
            public const string CurrentDateDsp = "CurrentDateDsp";
            public const string Custtitle = "Custtitle";
            public const string LblFemale = "LblFemale";
            public const string LegRest = "LegRest";
            public const string LowerBerth = "LowerBerth";
            public const string LowerBerthAisle = "LowerBerthAisle";
            public const string LsSpace = "LsSpace";
            public const string MaxCol = "MaxCol";
            public const string MaxRow = "MaxRow";
            public const string MixCaption = "MixCaption";
            public const string PickupPoint = "PickupPoint";
            public const string RowOffset = "RowOffset";
            public const string Row_No = "Row_No";
            public const string Seat = "Seat";
            public const string SeatName = "SeatName";
            public const string TIM_ContactNo1 = "TIM_ContactNo1";
            public const string TicketCancelStatus = "TicketCancelStatus";
            public const string UpperBerth = "UpperBerth";
            public const string tkp_PassengerName = "tkp_PassengerName";
        }

        public static class Symbols
        {
            /// <summary>
            /// LeftParagraph carries a space before its bracket. Joining "Seat", LeftParagraph, "3"
            /// and RightParagraph therefore gives "Seat [3]" without a separate Space.
            /// </summary>
            public const string Space = " ";
            public const string Equal = "=";
            public const string LineBreak = "\n";
            public const string OpenCurveBracket = "(";
            public const string LeftParagraph = " [";
            public const string RightParagraph = "]";
        }

        public static class FontName
        {
            public const string Arial = "Arial";
            public const string Calibri = "Calibri";
        }

        public static class DateFormatString
        {
            /// <summary>
            /// MMM writes the month as its abbreviated name in the current culture, so the
            /// resulting text differs between culture settings.
            /// </summary>
            public const string DDMMMYYYY = "dd-MMM-yyyy";
        }

        public static class Sql
        {
            /// <summary>
            /// Ends in "= ", so an arrangement ID appended to it completes a row filter: with 12
            /// appended it reads BAM_ArrangementID = 12.
            /// </summary>
            public const string WhereClauseArrangementID = "BAM_ArrangementID = ";
            // Set as a RowFilter: it keeps every row.
            public const string OrderbyClause = "";
        }

        public static class Xml
        {
            public const string ITSXml = "";
            /// <summary>
            /// Holds the same file name as XMLFile.New_Arrangement; the two name one file only
            /// while their values match.
            /// </summary>
            public const string BusArrangementXml = "BusArrangement.xml";
        }

        public static class Arrangments
        {
            /// <summary>
            /// Single-letter markers; string comparison is exact, so a lower-case f, l or u does
            /// not equal them.
            /// </summary>
            public const string Female = "F";
            public const string LowerBerthLetter = "L";
            public const string UpperBerthLetter = "U";
        }
    }

    /// <summary>Seat-layout codes the route slider compares arrangement rows with.</summary>
    public static class ConstantsBSY
    {
        /// <summary>
        /// The alignment codes 1 to 6 are ints, so they compare with numeric values.
        /// CONST_BadgeCape is the text "2" and equals only a string, not the number 2.
        /// </summary>
        public const int BAM_AlignmentBack = 1;
        public const int BAM_AlignmentFront = 2;
        public const int BAM_AlignmentCenter = 3;
        public const int BAM_AlignmentRight = 4;
        public const int BAM_AlignmentLeft = 5;
        public const int BAM_AlignmentTop = 6;
        public const int BAM_BookingStatusDriverView = 0;
        public const string CONST_BadgeCape = "2";
        /// <summary>
        /// DateFormatyyyyMMdd writes a four-digit year, then month and day, joined by hyphens, so
        /// dates written with it sort in date order as plain text.
        /// </summary>
        public const int RecordStatusDelete = 9;
        public const string DateFormatyyyyMMdd = "yyyy-MM-dd";
    }

    /// <summary>Column names of the route and journey tables.</summary>
    public static class DT
    {
        public static class Cols
        {
            public const string BAM_ArrangementID = "BAM_ArrangementID";
            /// <summary>
            /// Name and value differ here: a lookup through CM_ArrangementID reads the column
            /// NewArrangementID, and one through RT_Route_TimeID reads RT_RouteTimeID.
            /// </summary>
            public const string CM_ArrangementID = "NewArrangementID";
            public const string CM_CompanyID = "CM_CompanyID";
            public const string JM_JourneyFrom = "JM_JourneyFrom";
            public const string JM_JourneyID = "JM_JourneyID";
            public const string JM_JourneyStartDate = "JM_JourneyStartDate";
            public const string JM_JourneyStartTime = "JM_JourneyStartTime";
            public const string JM_JourneyTo = "JM_JourneyTo";
            public const string JM_RecordStatus = "JM_RecordStatus";
            public const string PSI_IsSameDay = "PSI_IsSameDay";
            public const string RM_RouteID = "RM_RouteID";
            public const string RM_RouteName = "RM_RouteName";
            public const string RT_Route_TimeID = "RT_RouteTimeID";
        }
    }

    public static class ExeSetting
    {
        /// <summary>
        /// A const can take an enum cast, so these hold the int values AppShared.Theme gives those
        /// members. Renumbering that enum changes them at the next build.
        /// </summary>
        public const int ThemeIDForCyan = (int)AppShared.Theme.Light_sea_green;
        public const int ThemeIDForRed = (int)AppShared.Theme.Red;
    }

    public static class XMLFile
    {
        public const string New_Arrangement = "BusArrangement.xml";
    }
}
