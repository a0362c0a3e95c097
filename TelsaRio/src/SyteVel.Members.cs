using System;

namespace TelsaRio
{
    /// <summary>
    /// Settings of SyteVel that its callers read and that no file held: stored like the others
    /// (PublicExeSetting), with the default given here.
    /// </summary>
    public static partial class SyteVel
    {
        private static int IntSetting(string paraKey, int paraDefault) => Convert.ToInt32(PublicExeSetting.GetExeSetting(paraKey, paraDefault));
        private static bool BoolSetting(string paraKey, bool paraDefault) => Convert.ToBoolean(PublicExeSetting.GetExeSetting(paraKey, paraDefault));
        private static float FloatSetting(string paraKey, float paraDefault) => Convert.ToSingle(PublicExeSetting.GetExeSetting(paraKey, paraDefault));
        private static string TextSetting(string paraKey, string paraDefault) => Convert.ToString(PublicExeSetting.GetExeSetting(paraKey, paraDefault));

        // Buttons of the message window: nonzero shows the button.
        public static int ED_IsMessageBoxButten_OK = IntSetting("ED_IsMessageBoxButten_OK", 1);
        public static int ED_IsMessageBoxButten_Abort = IntSetting("ED_IsMessageBoxButten_Abort", 1);
        public static int ED_IsMessageBoxButten_Yes = IntSetting("ED_IsMessageBoxButten_Yes", 1);
        public static int ED_IsMessageBoxButten_No = IntSetting("ED_IsMessageBoxButten_No", 1);
        public static int ED_IsMessageBoxButten_Cancel = IntSetting("ED_IsMessageBoxButten_Cancel", 1);
        public static int ED_IsMessageBoxButten_Retry = IntSetting("ED_IsMessageBoxButten_Retry", 1);

        // Offline agent QR booking in the message window.
        public static int BM_IsOfflineAgentQRShowCheckBox = IntSetting("BM_IsOfflineAgentQRShowCheckBox", 0);
        public static int BM_IsAutoTimeLimitBooking = IntSetting("BM_IsAutoTimeLimitBooking", 0);
        public static int BM_OfflineAgentQRTimeLimitEditable = IntSetting("BM_OfflineAgentQRTimeLimitEditable", 1);

        /// <summary>Code of the sales captain of a member: the member number is that code.</summary>
        public static string GetCaptainCode(string paraMemberNo) => paraMemberNo;
    }
}
