namespace TelsaRio.Class.Properties
{
    /// <summary>
    /// Columns of the bus arrangement table that the route slider reads by nameof, so each
    /// member's name is the column name.
    /// </summary>
    public static class TableFields
    {
        public const string RM_Format = "RM_Format";
        public const string BAM_Top = "BAM_Top";
        public const string BAM_Left = "BAM_Left";
        public const string BAM_Height = "BAM_Height";
        public const string BAM_Width = "BAM_Width";
    }
}
