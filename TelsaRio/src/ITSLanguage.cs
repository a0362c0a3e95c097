/*
 * Fixed English message texts for export, print and profile errors, plus a text lookup by integer
 * key with the keys it takes, and a shared setting flag and two enums under AppShared. The lookup
 * never reads its key, so every key gives the same result.
 */
namespace TelsaRio
{
    /// <summary>
    /// Texts of the program's messages; ITSLang looks up a hidden text by its key.
    /// </summary>
    public static class ITSLanguage
    {
        /// <summary>
        /// The lookup is an expression-bodied method that ignores paraKey, so any ControlMessage
        /// key, or any other int, gets the same string back.
        /// </summary>
        public static class ITSLang
        {
            /// <summary>Hidden text by key: not available, reads as empty.</summary>
            public static string c9e9272584cb499669a10cedbea9a62f8(int paraKey) => "";
        }

        public static class Language
        {
            /// <summary>
            /// These are const, so their values are copied into each calling assembly at compile
            /// time; changing a text means rebuilding every assembly that uses it.
            /// </summary>
            public const string EXPORT_TO_PDF_SUCCESS = "The report was exported to PDF.";
            public const string NO_RECORD_TO_EXPORT = "There is no record to export.";
            public const string NO_USER_PROFILE_DATA_TO_PRINT = "There is no user profile data to print.";
            public const string SUCCESSFUL_EXCEL = "The report was exported to Excel.";
        }

        /// <summary>
        /// Error texts for the database, data sending, the printer driver and a request to
        /// reconfigure, also const with the same rebuild rule.
        /// </summary>
        public static class Profile
        {
            public const string ERROR_DATABASE = "The database could not be reached.";
            public const string ERROR_DATA_NOT_SEND = "The data could not be sent.";
            public const string ERROR_DRIVER = "The printer driver could not be used.";
            public const string ERROR_PLEASE_RECONFIG_THE_SYSTEM = "Please configure the system again.";
        }
    }

    public static partial class AppShared
    {
        /// <summary>Keys of hidden message texts (ITSLanguage.ITSLang): not available, zero.</summary>
        public static class ControlMessage
        {
            public const int c033791449428FB22FF955B122BBA11B4 = 0;
            public const int c066A0E265FFB645E93EE61705EC8139B = 0;
            public const int c0F71303257904B67F62920E1772A9B30 = 0;
            public const int c0F925C0AA3DCC30E3015A47C8E8CC024 = 0;
            public const int c0c18ee4badb67661cf922d7463211a14 = 0;
            public const int c19B8572E7FA31A34AE9B1ADA084C1600 = 0;
            public const int c1E7583D336F0F67043FD019F6A2F99AD = 0;
            public const int c24C85E2DE0954099ECDA42048150E50A = 0;
            public const int c26DF557B96295E1A53396A962F3C6E92 = 0;
            public const int c293ED487055F4056DB8713C4318F9E6A = 0;
            public const int c2D3D67773A7D5977B81CD25B621372FB = 0;
            public const int c2E2F9E180C5C0FE7593C1B69DA8129A5 = 0;
            public const int c492DB03E77BD8DE121A5891536859A56 = 0;
            public const int c64a37924685026a868ec0499b7cc66e1 = 0;
            public const int c7233E94D85E40D9164E9C95767B68265 = 0;
            public const int c8B1594A29F9FD4A5CF42D4ECC2EE7E51 = 0;
            public const int cA23F6C935CE4155C955470BCC9934AF5 = 0;
            public const int cBC5BE2AD60BC6D2440E59BDBDB4FD5D0 = 0;
            public const int cCAE4C54C6218063666D3EF0BF2DFEAC4 = 0;
            public const int cD3320C0CB5651532AD71B09E3C6C544E = 0;
            public const int cD87036EFCC19A63CDC4D6831DA1FED4C = 0;
            public const int cF5621C7F6213B0EC81A8F4B341D475EE = 0;
            public const int cF8D5CB839C964F538CC497AFD168303E = 0;
        }

        public static class IBRSetting
        {
            /// <summary>
            /// A static field that is not readonly, so one value is shared across the whole process
            /// and any code may change it at run time; it starts false.
            /// </summary>
            public static bool IBC_Customized_No_Payment_Exe = false;
        }

        /// <summary>
        /// The values are set explicitly, so they stay 0 and 1 if the enum is stored or compared as
        /// an int; default(EnmFilterType) is filterCity and default(EnmRouteViewType) is Route.
        /// </summary>
        public enum EnmFilterType { filterCity = 0, filterRoute = 1 }
        public enum EnmRouteViewType { Route = 0, SubRoute = 1 }
    }
}
