// Stand-in for the operator's QR payment gateway and wallet service (part of stubs/WebServer):
// it keeps each payment it is sent (in memory, and a line in the payments file) and answers its
// state.
// - POST qr (QRPayURL, PRIRITOR.SENDQR): the order's JSON; answers {"d": "<json>"} with the
//   orderID, the QR image URLs, and the callback URL encrypted with the order's RandomKey.
// - GET qr/<orderID>.bmp: the QR image (a plain white picture: no QR code is drawn here).
// - POST qr/status/<orderID> (frmQRCode's poll): the state, encrypted with the orderID and then
//   with the RandomKey; GET qr/pay/<orderID> stands for the customer paying the order.
// - POST agentqr (AgentQRURL): the agent QR capture; kept.
// - A SOAP POST with a SOAPAction of http://tempuri.org/ITSAgent_... (ITS_OnlineWallet): the
//   request's XMLData is kept. A request without an OTP opens a wallet order (its number comes back
//   as WalletMobileNo) and sends the agent an OTP (written in the payments file); a request with
//   the OTP pays the order when it matches. The answer is an ITSAgent row: ErrorCode "00" and
//   ErrorMsg "Success", or "01" with the reason in ErrorMsg and WalletOtpSuccess.
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace WebServer;

public class Payments(string logFile, string baseUrl)
{
    // Status codes of frmQRCode's poll: 2 paid, 5 still waiting.
    const int Paid = 2, Waiting = 5;

    class Order { public string Id, RandomKey; public double Amount; public int Status = Waiting; }

    readonly ConcurrentDictionary<string, Order> orders = new();
    // The OTP sent for each open wallet order, by its number.
    readonly ConcurrentDictionary<string, string> walletOtps = new();
    int lastOrder = 100000;

    public string Handle(string route, HttpListenerRequest request, string body, HttpListenerResponse response)
    {
        string soapAction = request.Headers["SOAPAction"] ?? "";
        if (request.HttpMethod == "POST" && soapAction.StartsWith("http://tempuri.org/ITSAgent_"))
            return Wallet(soapAction.Substring("http://tempuri.org/".Length), body);
        if (route == "qr" && request.HttpMethod == "POST")
            return NewOrder(body);
        if (route == "agentqr" && request.HttpMethod == "POST")
        {
            Record("agentqr", body);
            return "{\"d\":\"1\"}";
        }
        if (route.StartsWith("qr/") && route.EndsWith(".bmp") && orders.ContainsKey(route[3..^4]))
        {
            Image(response);
            return "";
        }
        if (route.StartsWith("qr/status/") && orders.TryGetValue(route[10..], out var order))
            return Encrypt(Encrypt(State(order), order.Id), order.RandomKey);
        if (route.StartsWith("qr/pay/") && orders.TryGetValue(route[7..], out order))
        {
            order.Status = Paid;
            Record("qr paid", order.Id);
            return "Paid " + order.Id;
        }
        return null;
    }

    string NewOrder(string json)
    {
        var sent = JsonNode.Parse(json);
        var order = new Order
        {
            Id = Interlocked.Increment(ref lastOrder).ToString(),
            RandomKey = (string)sent["RandomKey"] ?? "",
            Amount = sent["PNRAmount"]?.GetValue<double>() ?? 0,
        };
        orders[order.Id] = order;
        Record("qr order " + order.Id, json);
        var urls = new JsonObject
        {
            ["orderID"] = order.Id,
            ["imageURL"] = $"{baseUrl}qr/{order.Id}.bmp",
            ["deviceImageURL"] = $"{baseUrl}qr/{order.Id}.bmp",
            ["callbackURL"] = Encrypt($"{baseUrl}qr/status/{order.Id}", order.RandomKey),
            ["TimeoutSeconds"] = "300",
            ["CallbackURLHit"] = "5",
        };
        return new JsonObject { ["d"] = urls.ToJsonString() }.ToJsonString();
    }

    /// <summary>The poll's rows, one value a row, in the order frmQRCode reads them.</summary>
    string State(Order order) => JsonSerializer.Serialize(new[]
    {
        new { Value = "QR" }, new { Value = order.Status.ToString() }, new { Value = order.Id },
        new { Value = order.Amount.ToString() }, new { Value = order.Status == Paid ? "Paid" : "Waiting for payment" },
        new { Value = "" },
    });

    string Wallet(string method, string soap)
    {
        var data = XDocument.Parse(soap).Descendants().First(e => e.Name.LocalName == "XMLData");
        string Field(string name) => data.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value ?? "";
        Record("wallet " + method, data.ToString(SaveOptions.DisableFormatting));
        string orderNo = Field("OrderNo"), code = "00", message = "Success", shown = "";
        if (Field("OTP") == "")
        {
            if (orderNo == "") orderNo = Interlocked.Increment(ref lastOrder).ToString();
            walletOtps[orderNo] = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
            Record("wallet otp " + orderNo, $"to {Field("MobileNo")}{Field("AgentNumber")} OTP {walletOtps[orderNo]}");
        }
        else if (!walletOtps.TryGetValue(orderNo, out var sent) || sent != Field("OTP"))
            (code, message, shown) = ("01", "Invalid OTP", "Invalid OTP");
        else
            Record("wallet paid " + orderNo, Field("AgentNumber"));
        XNamespace soapNs = "http://schemas.xmlsoap.org/soap/envelope/", tempuri = "http://tempuri.org/";
        var row = new XElement(tempuri + "ITSAgent",
            new XElement(tempuri + "ErrorCode", code), new XElement(tempuri + "ErrorMsg", message),
            new XElement(tempuri + "WalletMobileNo", orderNo),
            new XElement(tempuri + "WalletOtpSuccess", shown), new XElement(tempuri + "PartnerCode", Field("Token")),
            new XElement(tempuri + "Branch_ID", Field("Branch_ID")), new XElement(tempuri + "User_ID", Field("User_ID")),
            new XElement(tempuri + "Branch_User_ID", Field("User_ID")));
        return new XElement(soapNs + "Envelope", new XElement(soapNs + "Body",
            new XElement(tempuri + method + "Response", new XElement(tempuri + method + "Result", row)))).ToString();
    }

    void Record(string what, string text)
    {
        lock (orders) File.AppendAllText(logFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}\t{what}\t{text}{Environment.NewLine}");
    }

    /// <summary>AppShared.EncryptString: TripleDES ECB over the MD5 of the key, Base64.</summary>
    static string Encrypt(string text, string key)
    {
        using var des = TripleDES.Create();
        des.Key = Messages.Key(key);
        return Convert.ToBase64String(des.EncryptEcb(Encoding.UTF8.GetBytes(text), PaddingMode.PKCS7));
    }

    /// <summary>Writes a plain white 64x64 24-bit BMP.</summary>
    static void Image(HttpListenerResponse response)
    {
        const int size = 64, pixels = size * size * 3;
        var bmp = new byte[54 + pixels];
        Encoding.ASCII.GetBytes("BM").CopyTo(bmp, 0);
        BitConverter.GetBytes(bmp.Length).CopyTo(bmp, 2);
        BitConverter.GetBytes(54).CopyTo(bmp, 10);
        BitConverter.GetBytes(40).CopyTo(bmp, 14);
        BitConverter.GetBytes(size).CopyTo(bmp, 18);
        BitConverter.GetBytes(size).CopyTo(bmp, 22);
        BitConverter.GetBytes((short)1).CopyTo(bmp, 26);
        BitConverter.GetBytes((short)24).CopyTo(bmp, 28);
        BitConverter.GetBytes(pixels).CopyTo(bmp, 34);
        Array.Fill(bmp, (byte)255, 54, pixels);
        response.ContentType = "image/bmp";
        response.ContentLength64 = bmp.Length;
        response.OutputStream.Write(bmp, 0, bmp.Length);
    }
}
