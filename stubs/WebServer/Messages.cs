// Stand-in for the operator's SMS and e-mail gateways (part of stubs/WebServer): each message the
// program sends is appended to the record file, one line a message, and answered with success.
// The program encrypts the messages with AppShared.EncryptString and its SMS_Key (TripleDES ECB
// over the MD5 of the key, Base64) and escapes the Base64 text its own way for each endpoint;
// the gateway reverses that escaping and decrypts with the same key, as done here.
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace WebServer;

public class Messages(string logFile, string key)
{
    readonly object gate = new();

    /// <summary>The answer for a message endpoint, or null when the route is not one.</summary>
    public string Handle(string route, HttpListenerRequest request, string body)
    {
        string query = request.Url.Query.TrimStart('?');
        switch (route)
        {
            case "bin/smsapi.aspx":            // PRIRITOR.SendMessage, SendMessage_Safe
            case "bin/remotepaymentapi.aspx":  // PRIRITOR.SendRemotePaymentMessage
            case "bin/trackcustomer.aspx":     // PRIRITOR.SendTrackSMS
                Record(route, Decrypt(request.QueryString["US123ER"]) + " type=" + request.QueryString["type"]);
                return "1";
            case "service1.svc/sendsms":       // PRIRITOR.SendMessage_Web
                Record(route, Decrypt(request.QueryString["Parameter"]) + " type=" + request.QueryString["type"]);
                return "1";
            case "api/sms/sendsmsapi":         // ITSBooking: the booking SMS to the agent
                Record(route, Decrypt(Unescape(Before(query, "&IsoLogic="),
                    ("{%%P}", "+"), ("{%%S}", "/"), ("{%%CR}", "\r"), ("{%%LF}", "\n"), ("{%%EQ}", "="), ("{%%MP}", "&"))));
                return "1";
            case "updown_api/its_sms_api_query/remindsms_stopbooking.php": // stop-booking reminder
                Record(route, Decrypt(Unescape(After(query, "v1="),
                    ("_ECS_Add_", "+"), ("_SLH_Dev_", "/"), ("_Htag_", "#"), ("_Dtag_", "$"), ("_Spacetag_", " "))));
                return "1";
            case "trackservice/service1.asmx/trackbookingsms": // the tracking SMS (JSON body)
            case "api/schedule/get_sms_messages":              // the chart SMS (JSON body)
                Record(route, body);
                return "{\"d\":\"1\"}";
            case "emailstation.aspx":          // ITSBooking: the ticket e-mail
                Record(route, Decrypt(request.QueryString["Query"]));
                return "1";
            case "emailws/emailsendweb.aspx":  // the chart e-mail
                Record(route, Decrypt(Unescape(After(query, "id="),
                    ("AA776aaWW", "+"), ("ZZ776zzOO", "/"), ("SS776ssGG", "="), ("CC776ccEE", ","), ("EE776eeYY", "{"), ("MM776mmTT", "}"), ("LL776llOO", ":"))));
                return "1";
            case "loginotp":                   // frmVerifyLoginOTP: the login OTP
                Record(route, $"to {request.QueryString["email"]} OTP {request.QueryString["otp"]} company={request.QueryString["company"]} branch={request.QueryString["branch"]} user={request.QueryString["user"]} type={request.QueryString["type"]}");
                return "1";
        }
        return null;
    }

    void Record(string route, string text)
    {
        string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}\t{route}\t{text.Replace("\r", "\\r").Replace("\n", "\\n")}";
        lock (gate) File.AppendAllText(logFile, line + Environment.NewLine);
        Console.WriteLine("  recorded: " + line);
    }

    static string Before(string text, string mark) => text.Contains(mark) ? text.Substring(0, text.IndexOf(mark)) : text;
    static string After(string text, string mark) => Before(text.Contains(mark) ? text.Substring(text.IndexOf(mark) + mark.Length) : "", "&");

    static string Unescape(string text, params (string tag, string value)[] tags)
    {
        text = Uri.UnescapeDataString(text);
        foreach (var (tag, value) in tags) text = text.Replace(tag, value);
        return text;
    }

    /// <summary>The 16-byte MD5 of the key as the 24-byte key of two-key TripleDES (K1 K2 K1), which
    /// is what a 16-byte key means to .NET Framework and what OpenSSL takes.</summary>
    public static byte[] Key(string key)
    {
        byte[] md5 = MD5.HashData(Encoding.UTF8.GetBytes(key));
        return [.. md5, .. md5[..8]];
    }

    /// <summary>AppShared.DecryptString with the gateway's key; the text as sent where it does not decrypt.</summary>
    string Decrypt(string text)
    {
        try
        {
            using var des = TripleDES.Create();
            des.Key = Key(key);
            byte[] cipher = Convert.FromBase64String(text);
            return Encoding.UTF8.GetString(des.DecryptEcb(cipher, PaddingMode.PKCS7));
        }
        catch (Exception)
        {
            return "(not decrypted) " + text;
        }
    }
}
