namespace TelsaRio
{
    /// <summary>Column and table names of the arrangement transfer's booking tables.</summary>
    public static class DBAccessNames
    {
        public const string tbl_Booked = "tbl_Booked";
        public const string ti_BranchId = "ti_BranchId";
        public const string ti_InspectionStatus = "ti_InspectionStatus";
        public const string ti_LeftSeats = "ti_LeftSeats";
        public const string ti_PassengerNo = "ti_PassengerNo";
        public const string ti_RightSeats = "ti_RightSeats";
        public const string ti_RowNo = "ti_RowNo";
        public const string ti_TempSeatNo = "ti_TempSeatNo";
    }

    public static class Field
    {
        public const string C1_City_id = "C1_City_id";
        public const string C2_City_Name = "C2_City_Name";
        public const string CTM_City_Zone1 = "CTM_City_Zone1";
        public const string Comp_Id = "Comp_Id";
        public const string RD_Is_Attender = "RD_Is_Attender";
        public const string RD_Is_Insure = "RD_Is_Insure";
        public const string RTM_Ac_Min_Rate = "RTM_Ac_Min_Rate";
        public const string RTM_Route_Id = "RTM_Route_Id";
        public const string STPM_Drop_City_Id = "STPM_Drop_City_Id";
    }

    public static class Table
    {
        public const string MT_Company_License = "MT_Company_License";
        public const string RT_Reservation = "RT_Reservation";
        public const string RT_Route_Master = "RT_Route_Master";
        public const string RT_Schedule_Master = "RT_Schedule_Master";
    }

    /// <summary>The list a combo fill is for.</summary>
    public static class AppScreenList
    {
        public const string ScreenList_FromCity = "From";
        public const string ScreenList_ToCity = "To";
    }

    /// <summary>
    /// Message and language texts by number or key. The message catalogue and the language
    /// resource file are not in the project, so every text is blank.
    /// </summary>
    public static class ITSMessages
    {
        public static string getMessageText(int messageID)
        {
            return "";
        }
    }

    public static class Application_Language
    {
        public static readonly LanguageResource XmlResourceInstance = new LanguageResource();

        public class LanguageResource
        {
            public string GetResourceString(string key)
            {
                return "";
            }
        }
    }

    /// <summary>Hidden message texts by key: the table is not in the project, so they are blank.</summary>
    internal static class ucf5b5b0a83c157cd47c97d53e96db942ca
    {
        public static string c0c89b96d79c9d864997aee7a133c0c7f(string key)
        {
            return "";
        }
    }
}
