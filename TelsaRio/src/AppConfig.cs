/*
 * Each typed reader starts from GetStringConfigKeyValue, trims the text and parses it, so a
 * missing key gives "" and then a failed parse.
 */
using System;
using System.Configuration;

namespace TelsaRio
{
    /// <summary>
    /// Reads the appSettings of TelsaRio.exe.config (TelsaRio/App.config). A key that is missing
    /// or does not convert gives the type's empty value ("", false, 0).
    /// </summary>
    public static class AppConfig
    {
        public enum EnumBVal { NO = 0, YES = 1 }

        /// <summary>
        /// Set once, when the class is first used.
        /// </summary>
        public static string messageBoxTitle = GetStringConfigKeyValue("messageBoxTitle");

        public static string GetStringConfigKeyValue(string paraKey)
        {
            return ConfigurationManager.AppSettings[paraKey] ?? "";
        }

        public static bool GetBooleanConfigKeyValue(string paraKey)
        {
            // bool.TryParse accepts only "true" or "false" in any letter case, so "1" or "yes"
            // gives false.
            bool.TryParse(GetStringConfigKeyValue(paraKey).Trim(), out bool value);
            return value;
        }

        public static int GetIntConfigKeyValue(string paraKey)
        {
            int.TryParse(GetStringConfigKeyValue(paraKey).Trim(), out int value);
            return value;
        }

        public static float GetFloatConfigKeyValue(string paraKey)
        {
            // With the invariant culture, "1.5" parses to 1.5 on every machine locale, while "1,5"
            // fails and gives 0.
            float.TryParse(GetStringConfigKeyValue(paraKey).Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float value);
            return value;
        }
    }
}
