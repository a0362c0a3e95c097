using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// English texts of the OTP dialogs (frmVerifyOTP, frmVerifyLoginOTP).
    /// </summary>
    internal static class ITSResourceEN
    {
        internal static class Notification
        {
            internal const string msgSentOTPTo = "OTP sent to ";
            internal const string msgOTPFailed = "Invalid OTP. Please enter the OTP you received.";
        }
    }

    /// <summary>
    /// Keys the OTP dialog moves focus with.
    /// </summary>
    internal static class ITSEventKeyMapping
    {
        internal const Keys constUPARROW = Keys.Up;
        internal const Keys constDOWNARROW = Keys.Down;
    }
}
