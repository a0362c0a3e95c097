namespace TelsaRio
{
    /// <summary>
    /// Values shared by the fare windows: the seat categories a bus arrangement's seats are typed
    /// with (SeatDataType), matched by frmSetRouteFare.SetArrangementwiseControl.
    /// </summary>
    public static class ITSShared
    {
        public static class SeatTypeCategories
        {
            public const string Category1 = "Category1";
            public const string Category2 = "Category2";
            public const string Category3 = "Category3";
            public const string Category5 = "Category5";
            public const string Category6 = "Category6";
            public const string Category7 = "Category7";
        }
    }
}
