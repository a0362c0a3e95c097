using System;
using System.Data;
using System.IO;
using System.Net;

namespace TelsaRio
{
    /// <summary>
    /// Calls the operator's remote payment and wallet web service. A full address is called as it
    /// stands; other data goes to RemotePaymentAPI.aspx on the SMS domain with the method name. The
    /// reply is the service's XML data set.
    /// </summary>
    public static class RemotePayment
    {
        public static DataSet CallWebService(string data, string method)
        {
            DataSet ds = new DataSet();
            try
            {
                string address = data.StartsWith("http", StringComparison.OrdinalIgnoreCase)
                    ? data
                    : AppShared.DomainName_SMS + "RemotePaymentAPI.aspx?Method=" + Uri.EscapeDataString(method) + "&Data=" + Uri.EscapeDataString(data);
                using (WebClient wc = new WebClient())
                {
                    string reply = wc.DownloadString(address);
                    ds.ReadXml(new StringReader(reply));
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("RemotePayment.CallWebService " + method + " : " + ex.ToString());
            }
            return ds;
        }
    }
}
