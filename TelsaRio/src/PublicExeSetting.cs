using System;
using System.Configuration;

namespace TelsaRio
{
    /// <summary>
    /// The program's own settings for this PC (SyteVel reads them at start): a value stored under the
    /// key in TelsaRio.exe.config's appSettings, converted to the type of the default; the default
    /// when the key is not there.
    /// </summary>
    public static class PublicExeSetting
    {
        public static object GetExeSetting(string paraKey, object paraDefault)
        {
            string value = ConfigurationManager.AppSettings[paraKey];
            if (string.IsNullOrEmpty(value) || paraDefault == null)
                return paraDefault;
            return Convert.ChangeType(value, paraDefault.GetType(), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
