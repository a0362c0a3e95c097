namespace TelsaRio
{
    /// <summary>Hidden route-transfer texts by key: the table is not in the project, so they are blank.</summary>
    internal static class MonoRail
    {
        internal static class IT_BusSystem
        {
            public static string DeviceCornflower(string key, string index, string check)
            {
                return "";
            }
        }
    }

    /// <summary>The side of the route transfer chart: the upper (from) or lower (to) bus.</summary>
    public enum DirectionType
    {
        Up,
        Down
    }

    public static class AppPath
    {
        public const string BusArrangementXMLPath = "BusArrangement.xml";
    }

    public static class DatabaseTableName
    {
        public const string TB_BUSARRANGEMENT = "BusArrangement.xml";
    }
}
