namespace TelsaRio
{
    /// <summary>
    /// Pass-through wrappers the login window writes its plain values with; each returns the
    /// value it is given (the number after a string is only an index the caller tags it with).
    /// </summary>
    internal static class DB
    {
        internal static string SetString(string value)
        {
            return value;
        }

        internal static string SetString(string value, int index)
        {
            return value;
        }

        internal static int SetInt32(int value)
        {
            return value;
        }
    }

    /// <summary>
    /// OTPType values of a login row (VerifyLogin) that ask for the login OTP.
    /// </summary>
    internal static class BookingConfig
    {
        internal const int OTPRequiredForBranchExe = 1;
        internal const int OTPRequiredForAll = 2;
    }

    /// <summary>
    /// The third database of AppShared.ConnectionType (value 3), under the name the login uses.
    /// </summary>
    internal static class ITSDatabaseEnum
    {
        internal const AppShared.ConnectionType OnDataBaseApp3 = AppShared.ConnectionType.UAT;
    }
}
