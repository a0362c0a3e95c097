using System.Collections.Generic;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public static partial class PRIRITOR
    {
        /// <summary>Sends each message of the list (SendMessage); true when all were sent.</summary>
        public static bool SendSMSMsg(List<PROP_SMS> paraSMSList)
        {
            bool allSent = true;
            foreach (PROP_SMS sms in paraSMSList)
                allSent &= SendMessage(sms);
            return allSent;
        }
    }
}
