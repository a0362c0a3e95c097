using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Types and helpers of AppShared that the program's windows use and that no file held.
    /// </summary>
    public static partial class AppShared
    {
        /// <summary>Default values of the booking window's agent panel settings (1 shows or enables, 0 hides).</summary>
        public static class AgentInfoSetting
        {
            public const int BtnApprovalFareIsEnabled = 1;
            public const int BtnSaveAsTicketIsVisible = 1;
            public const int BtnSaveControlEx = 0;
            public const int BtnSendReportMailIsVisible = 1;
            public const int ChildType1IsVisible = 1;
            public const int ChkAllowSeatRenewalIsVisible = 1;
            public const int ChkBlockRenewalTimeIsChecked = 0;
            public const int ChkBlockRenewalTimeIsVisible = 1;
            public const int ChkBookingSeatListIsEnabled = 1;
            public const int ChkCardPaymentIsVisible = 1;
            public const int ChkDiscountIsChecked = 0;
            public const int ChkExtraChargesIsChecked = 0;
            public const int ChkLogSheetIsEnabled = 1;
            public const int ChkTaxInvoiceVisibleEx = 1;
            public const int ChkTopSheetIsEnabled = 1;
            public const int ChkWaybillIsVisible = 1;
            public const int CmbAgentBranchIsEnabled = 1;
            /// <summary>
            /// Entries named Index or Value hold a number to use, not a show or enable flag.
            /// </summary>
            public const int CmbBookingTypeIndex = 0;
            public const int CmbBookingTypeIsEnabled = 1;
            public const int CmbBranchNameIsEnabled = 1;
            public const int CmbBranchUserIsEnabled = 1;
            public const int CmbExtraChgIsEnabled = 1;
            public const int CmbFromCityIsEnabled = 1;
            public const int CmbRemarksTypeIndex = 0;
            public const int CmbSalesTypeValue = 0;
            public const int CmbToCityIsEnabled = 1;
            public const int DisableHotelName = 0;
            public const int EmailSmsType = 0;
            public const int GSTTransType = 0;
            public const int HideBtnNotAllowCancel = 0;
            public const int IsAllowSeatRenewalYes = 0;
            public const int IsAmountModifyFromTotalFareChangeEx = 0;
            public const int IsFontChildPanel = 0;
            public const int LblBookingOverbook = 0;
            public const int LblCancelIsVisible = 1;
            public const int LblCorrectionIsVisibleEx = 1;
            public const int LblEMailSMSIsEnabled = 1;
            public const int LblEMailSMSIsVisible = 1;
            public const int LblFinalBooking = 0;
            public const int LblMessageLocationX = 0;
            public const int LblMessageLocationY = 0;
            public const int LblMinuteIsEnabled = 1;
            public const int LblMinuteIsVisible = 1;
            public const int LblNextSeatBooking = 0;
            public const int LblNotAllowCancelIsVisible = 1;
            public const int LblPostedSeatIsVisible = 1;
            public const int LblPreviousBookingIsVisible = 1;
            public const int LblPrintIsVisible = 1;
            public const int LblSearchIsVisible = 1;
            public const int LblSendTicketIsVisible = 1;
            public const int OperationTypeEx = 0;
            public const int PicPrintSettingIsEnabled = 1;
            public const int PicSalesQueryIsEnabled = 1;
            public const int PicSummaryReportIsEnabled = 1;
            public const int PnlExtraChargesIsVisible = 1;
            public const int PrepairDisplayRecord = 0;
            public const int SearchByType = 0;
            public const int SelectCityByDepartAt = 0;
            public const int TransactionTypeEx = 0;
            public const int TxtBlockRenewalTimeIsVisible = 1;
            public const int TxtCCREmailAddressIsEnabled = 1;
            public const int TxtDiscountIsEnabled = 1;
            public const int TxtExtraChgIsReadOnly = 0;
            public const int TxtFareIsReadOnlyEx = 0;
            public const int TxtGSTNameIsReadOnly = 0;
            public const int TxtRemarksIsEnabled = 1;
            public const int TxtSearchIDValueEnabled = 1;
            public const int TxtSelectedSeatsShowInBookingEx = 0;
            public const int TxtSpecialRemarksIsEnabled = 1;
            public const int UseAlwaysCardPaymentYes = 0;
            public const int pnlChildSize = 0;
        }

        /// <summary>Default values of the booking window's general settings.</summary>
        public static class GeneralInfoSetting
        {
            public const int AmountPayEx = 0;
            public const int ClearAfterFinishEx = 0;
            public const int EmailAfterGenerateEx = 0;
            public const int HideCitySearchWindow = 0;
            public const int HideReferenceNoSearchWindow = 0;
            public const int IsPrintPrintPaper = 0;
            public const int IsSMS = 0;
            public const int PrintAfterGenerateEx = 0;
            public const int SMSAfterGenerateEx = 0;
        }

        /// <summary>
        /// A stored setting value: read as a flag (nonzero), a number, or an enumeration value.
        /// </summary>
        public struct SettingValue
        {
            private readonly int value;
            public SettingValue(int paraValue) { value = paraValue; }
            /// <summary>
            /// Any nonzero value reads as true, not only 1.
            /// </summary>
            public static implicit operator bool(SettingValue paraSetting) => paraSetting.value != 0;
            public static implicit operator int(SettingValue paraSetting) => paraSetting.value;
            /// <summary>
            /// The enum casts do not check that the number names a defined member.
            /// </summary>
            public static explicit operator SearchBy(SettingValue paraSetting) => (SearchBy)paraSetting.value;
            public static explicit operator EmailSms(SettingValue paraSetting) => (EmailSms)paraSetting.value;
            public static explicit operator OperationType(SettingValue paraSetting) => (OperationType)paraSetting.value;
            public int ToInt32() => value;
            public override string ToString() => value.ToString();
        }

        /// <summary>The setting's default value, to be read as a flag or a number.</summary>
        public static SettingValue DefaultValue(int paraDefault)
        {
            return new SettingValue(paraDefault);
        }

        /// <summary>Value of the column named after the dot ("Table.Column") in the row; zero when the row has none.</summary>
        public static SettingValue GetColumnValue(DataRow paraRow, string paraTableColumn)
        {
            // Without a dot LastIndexOf gives -1, so the whole text is taken as the column name.
            // The text itself must not be null, since it is cut before the row is checked.
            string column = paraTableColumn.Substring(paraTableColumn.LastIndexOf('.') + 1);
            if (paraRow == null || !paraRow.Table.Columns.Contains(column))
                return new SettingValue(0);
            return new SettingValue(ConvertToInt32(paraRow[column]));
        }

        public static class Enum
        {
            public enum YesorNo { No = 0, Yes = 1 }
        }

        public static class modEnum
        {
            public enum YesNo { NO_NV = 0, YES_ANS = 1 }
        }

        public static class EnumDataState
        {
            public const int ID_EMPTY = 0;
        }

        public static class flagRights
        {
            public const int Emp = 1;
        }

        public enum BookingMode { Booking = 0, Modify = 1 }
        public enum TableNames { TB_BokingTypeOthers }

        public static class ErrorType
        {
            public const string FormLoad = "Form load: ";
            public const string fillCRDetail = "Fill CR detail: ";
        }

        public static class Message
        {
            public const string ConfirmationTitle = "Confirmation";
            public const string ArrangementChange = "The bus arrangement has been changed.";
            public const string TimeChange = "The route time has been changed.";
        }

        public static class CommonFuntion
        {
            /// <summary>
            /// The flag is kept as text so it can be compared with values read as strings.
            /// </summary>
            public const string c_Yes = "1";
            public const string c_SaveRok = "Do you want to save?";
            public const string c_DateFormat = "yyyy-MM-dd";
        }

        public static class FontConfiguration
        {
            public const string FontName = "Microsoft Sans Serif";
        }

        /// <summary>Column names of the tables that the booking window reads.</summary>
        public static class FieldNames
        {
            public const string BkO_ID = "BkO_ID";
            public const string BkO_SMS = "BkO_SMS";
            public const string BkO_SMSFor_MultiCompany_Crew_Salary = "BkO_SMSFor_MultiCompany_Crew_Salary";
            public const string RTCS_RouteTimeID = "RTCS_RouteTimeID";
            public const string up = "up";
        }

        public static class tblAgentCity_Fld { public const string CityID = "CityID"; public const string CityName = "CityName"; }
        public static class tblAgent_Fld { public const string AgentID = "AgentID"; public const string AgentName = "AgentName"; }
        public static class tblBranch_Fld { public const string BranchID = "BranchID"; public const string BranchName = "BranchName"; public const string CityID = "CityID"; }
        public static class tblBankCardType_Fld { public const string _CC_ID = "CC_ID"; public const string _CCName = "CCName"; }
        public static class tblAgentQuota_Fld { public const string AgentQuotaID = "AgentQuotaID"; public const string AgentQuotaName = "AgentQuotaName"; }
        public static class tblAgentQuotaCity_Fld { public const string CityID = "CityID"; public const string CityName = "CityName"; }
        public static class tblBranchUser_Fld { public const string BranchUserID = "BranchUserID"; public const string UserType = "UserType"; }
        public static class tblGuestType_Fld { public const string _GuestTypeID = "GuestTypeID"; public const string _GuestType = "GuestType"; }

        /// <summary>Texts are shown in the one language the program has.</summary>
        public static class LangMatching
        {
            public static string ConvertCaption(string paraText) => paraText;
        }

        public static int SafeInt32(object paraValue) => ConvertToInt32(paraValue);

        public static decimal ConvertToDecimal(object paraValue)
        {
            // Unparsable, empty or null input gives 0. Parsing follows the current culture, so the
            // decimal separator depends on the user's settings.
            decimal.TryParse(Convert.ToString(paraValue), out decimal value);
            return value;
        }

        public static float ConvertToSingle(object paraValue)
        {
            float.TryParse(Convert.ToString(paraValue), out float value);
            return value;
        }

        public static DateTime SafeDate(object paraValue)
        {
            // Text that fails to parse gives DateTime.MinValue, which callers can tell from a real
            // date.
            DateTime.TryParse(Convert.ToString(paraValue), out DateTime value);
            return value;
        }

        public static T SafeObject_To_Enum<T>(object paraValue, T paraDefault) where T : struct
        {
            // Enum.TryParse also takes numeric text such as "99" that names no member, so
            // IsDefined sends those to the default. Names match without regard to case.
            return System.Enum.TryParse(Convert.ToString(paraValue), true, out T value) && System.Enum.IsDefined(typeof(T), value) ? value : paraDefault;
        }

        /// <summary>
        /// Both ends are inclusive.
        /// </summary>
        public static bool IsBetween(DateTime paraValue, DateTime paraFrom, DateTime paraTo) => paraValue >= paraFrom && paraValue <= paraTo;

        /// <summary>Centimetres in the hundredths of an inch that printing counts in.</summary>
        public static float CmToPrint(double paraCm) => (float)(paraCm / 2.54 * 100);

        public static string GetColon() => ":";

        public static string GetDBString(object paraValue) => Convert.ToString(paraValue);

        /// <summary>Hidden text by number: not available, reads as empty.</summary>
        public static string GetResourceValue(int paraOffset) => "";

        public static string GetValue(object paraKey) => Convert.ToString(paraKey);

        public static int GetAppConfigValueToInt(string paraKey) => AppConfig.GetIntConfigKeyValue(paraKey);

        public static string GetRegistryPath() => @"SOFTWARE\TelsaRio";

        /// <summary>Font size of the seat buttons of the chart.</summary>
        public static float SeatFont() => 8.25F;

        /// <summary>Category of the company: every company counts in AllCompany.</summary>
        public static int CM_Cat_Nm(int paraCompanyID) => AllCompany;

        /// <summary>True when the first character is a letter or digit.</summary>
        public static bool CheckIsValiedFirstChar(string paraChar) => paraChar.Length > 0 && char.IsLetterOrDigit(paraChar[0]);

        /// <summary>Time of day ("HH:mm[:ss]") in short form: 24-hour for 0, otherwise with AM/PM.</summary>
        public static string ConvertToShortTimeFormat(int paraFormat, string paraTime)
        {
            // Text that is not a time comes back unchanged. "14:05" gives "14:05" for format 0,
            // otherwise "02:05 PM" with the current culture's AM/PM marks.
            if (!DateTime.TryParse(paraTime, out DateTime time))
                return paraTime;
            return time.ToString(paraFormat == 0 ? "HH:mm" : "hh:mm tt");
        }

        /// <summary>The two colours mixed: the ratio (0 to 1, or a percentage) is the share of the second.</summary>
        public static Color MixTowColor(Color paraFirst, Color paraSecond, double paraRatio)
        {
            // A ratio above 1 reads as a percentage, so 50 gives 0.5. Exactly 1 means all of the
            // second colour, not 1 percent. The clamp keeps negatives and values over 100 within
            // the two colours.
            double r = paraRatio > 1 ? paraRatio / 100 : paraRatio;
            r = Math.Max(0, Math.Min(1, r));
            // Each channel is truncated, so black and white at 0.5 give 127, not 128. The result
            // is always opaque, whatever alpha the inputs had.
            return Color.FromArgb((int)(paraFirst.R + (paraSecond.R - paraFirst.R) * r), (int)(paraFirst.G + (paraSecond.G - paraFirst.G) * r), (int)(paraFirst.B + (paraSecond.B - paraFirst.B) * r));
        }

        /// <summary>
        /// The product is taken in long, so 100000 * 100000 / 10 gives 1000000000 instead of
        /// overflowing int. The quotient truncates toward zero, and a zero denominator throws.
        /// </summary>
        public static long MulDiv(int paraNumber, int paraNumerator, int paraDenominator) => (long)paraNumber * paraNumerator / paraDenominator;

        public static bool CheckFetchDataTable(DataTable paraTable) => paraTable != null && paraTable.Rows.Count > 0;

        public static string GetApplicationVersion() => System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

        public static bool ConvertToBool(int paraValue) => paraValue != 0;

        /// <summary>Text of a resource package in the user's language: only the given default is available.</summary>
        public static string MultiLingualMessage(string paraPackage, string paraKey, string paraDefault) => paraDefault;

        /// <summary>Binds the combo box to the table with an "All" entry first.</summary>
        public static void FillCmbWithAll(ComboBox paraCombo, DataTable paraTable, string paraValueMember, string paraDisplayMember, string paraAllValue)
        {
            // The rows are copied so that the caller's table never gets the "All" row. The "All"
            // value must fit the type of the value column or the assignment throws.
            DataTable table = paraTable.Copy();
            DataRow row = table.NewRow();
            row[paraValueMember] = paraAllValue;
            row[paraDisplayMember] = "All";
            // Index 0 puts "All" first, so it is the entry shown after binding.
            table.Rows.InsertAt(row, 0);
            paraCombo.DataSource = table;
            paraCombo.ValueMember = paraValueMember;
            paraCombo.DisplayMember = paraDisplayMember;
        }

        /// <summary>
        /// Rows in force on the date: the column holds the first date; where the table has the
        /// matching "To" column (From replaced by To), the date must not be after it either.
        /// </summary>
        public static DataTable FilterDataTableByDateRange(DataTable paraTable, string paraFromColumn, object paraDate)
        {
            // Only the day counts, and both ends are inclusive: a row from 2024-01-01 to
            // 2024-01-31 matches any time on either of those days.
            DateTime date = Convert.ToDateTime(paraDate).Date;
            // Every "From" in the name is replaced, so "ValidFrom" looks for "ValidTo". A name
            // without "From" stays the same and turns off the upper bound.
            string toColumn = paraFromColumn.Replace("From", "To");
            bool hasTo = toColumn != paraFromColumn && paraTable.Columns.Contains(toColumn);
            var rows = paraTable.AsEnumerable().Where(row =>
                row[paraFromColumn] != DBNull.Value && Convert.ToDateTime(row[paraFromColumn]).Date <= date
                && (!hasTo || row[toColumn] == DBNull.Value || Convert.ToDateTime(row[toColumn]).Date >= date));
            // CopyToDataTable throws on an empty sequence, so no match returns an empty clone that
            // keeps the table's columns.
            return rows.Any() ? rows.CopyToDataTable() : paraTable.Clone();
        }

        /// <summary>The table a JSON array of rows stands for.</summary>
        public static DataTable JsonStringToDataTable(string paraJson) => Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(paraJson);

        /// <summary>Hidden SQL text by number: not available, reads as empty.</summary>
        public static string Get_Sql_Str(int paraOffset) => "";

        /// <summary>Hidden date text by number: not available, reads as empty.</summary>
        public static string GetLongDateString(int paraOffset) => "";

        /// <summary>
        /// The invariant culture keeps the slashes whatever separator the user's culture has. 5
        /// March 2024 gives "03/05/2024".
        /// </summary>
        public static string Date_to_MDY_String(DateTime paraDate) => paraDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>Bus arrangements kept for the seat-wise fare window.</summary>
        public static DataSet ds_BusArrangement = new DataSet();

        /// <summary>Rows of the query on the given connection.</summary>
        public static DataTable GetDataTable(string paraSql, string paraConnectionString)
        {
            DataTable table = new DataTable();
            // Fill opens and closes the connection itself, and the using blocks dispose of it even
            // when the query fails.
            using (var con = new System.Data.SqlClient.SqlConnection(paraConnectionString))
            using (var adapter = new System.Data.SqlClient.SqlDataAdapter(paraSql, con))
            {
                adapter.Fill(table);
            }
            return table;
        }

        /// <summary>Writes the table as tab-separated text (which Excel opens) to the file.</summary>
        public static void ExportDReportToExcel(ref DataTable paraTable, string paraFilePath, string paraFormat)
        {
            var text = new System.Text.StringBuilder();
            // The first line holds the column names. Values are written as their text with no
            // quoting.
            text.AppendLine(string.Join("\t", paraTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow row in paraTable.Rows)
                text.AppendLine(string.Join("\t", row.ItemArray.Select(v => Convert.ToString(v))));
            // An existing file at the path is overwritten.
            System.IO.File.WriteAllText(paraFilePath, text.ToString());
        }

        public enum SEAT_LOCATION { DEFAULT = 0, BLOCKED = 1, LOCK = 2 }
        public enum PaymentMode { ePayByCash, ePayByCredit, ePayByDC, ePayByPhone, ePayByPNR, ePayByBranch, ePayByGuest, ePayByAltBank, ePayByAltCompany, ePayByQuota }
        public enum BookingFrom { WEB, IVRS, AGENT, BRANCH, GUEST, CARD, COMPANY, MOBILE, TICKETING, CALLCENTER, ENQUIRY, WAITING, APP, KIOSK, PARTNER }
        public enum SearchByValue { ABB, APB, APBN, BID, BNO, DDR, DOB, EMA, FTS, GID, HBB, JST, MOB, NAM, PID, PNR, REF, UPD, VIL, VJB }
        /// <summary>Longest text the search box takes for each kind of search.</summary>
        public enum SearchLength { MOB = 10, PNR = 10, TKM = 20, TRN = 20, NAM = 50, EMA = 100 }
        public enum JourneyType { CancelTicket, PNRNo, PendingAmount, PhoneNo, SeatNo, WaitingCount }
        public enum EnumTableNames { SeatDetails }
        /// <summary>
        /// Numbering starts at 1, so Theme_10 is 10 and 0 names no theme.
        /// </summary>
        public enum CompanyTheme { Theme_1 = 1, Theme_2, Theme_3, Theme_4, Theme_5, Theme_6, Theme_7, Theme_8, Theme_9, Theme_10 }
        public enum RTOperationType { None = 0, CancelTicketNew = 1 }
        public enum SeatOrient { Left = 0, Center = 1, Right = 2 }

        /// <summary>Hidden texts of the user's language (a c… lookup object): not available.</summary>
        public static readonly A.LocaleStrings m_Locale = new A.LocaleStrings();
    }

    /// <summary>
    /// The message box caption and company of the booking window's older screens.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Both members read AppShared again on each use, so later changes to the session show
        /// here.
        /// </summary>
        public static string Caption() => AppShared.MessageTitle;
        public static int CompanyID => AppShared.Company_Id_Session;
    }
}
