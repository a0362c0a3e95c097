namespace TelsaRio
{
    /// <summary>
    /// Message titles that ZalviRen's callers pass to Show.
    /// </summary>
    public static partial class ZalviRen
    {
        public enum OutputMessageCode { CONFIRMATION_BOX }

        public static string OutputMessage(OutputMessageCode paraCode)
        {
            return paraCode == OutputMessageCode.CONFIRMATION_BOX ? "Confirmation" : "";
        }

        public static class MessageTitle
        {
            public const string Error = "Error";
        }
    }
}
