// Stand-in for the operator's web servers and gateways, which can't be had here: a small HTTP
// server on 127.0.0.1 with only the endpoints the program calls. It serves the files under its
// root folder (the updater's new version and other download paths, and the key-file probe),
// answers the caller's address (ipaddress.aspx) and the sign-in link built on URLName, records
// each SMS, e-mail and OTP it is sent (Messages.cs) and keeps the QR and wallet payments it is
// sent (Payments.cs); it counts the admin feedback's look-ups of an executive's photo (the
// UpdateUserPhotoCount request on the photo's address) and answers the count.
// Usage: dotnet run --project stubs/WebServer -- [port] [root] [SMS_Key]
//   (defaults: 8085, ./www, empty key). The record is ROOT/../messages.log (one line a message,
//   with the text the program built, decrypted with SMS_Key as the gateway does); payments are
//   appended to ROOT/../payments.log.
using System.Net;
using System.Text;
using WebServer;

int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
string root = Path.GetFullPath(args.Length > 1 ? args[1] : "www");
string smsKey = args.Length > 2 ? args[2] : "";
var messages = new Messages(Path.Combine(root, "..", "messages.log"), smsKey);
var payments = new Payments(Path.Combine(root, "..", "payments.log"), $"http://127.0.0.1:{port}/");
var photoCounts = new System.Collections.Concurrent.ConcurrentDictionary<string, int>();
var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"WebServer stand-in on http://127.0.0.1:{port}/ serving {root}");
while (true)
{
    var context = listener.GetContext();
    _ = Task.Run(() => Serve(context));
}

void Serve(HttpListenerContext context)
{
    var request = context.Request;
    var response = context.Response;
    try
    {
        string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
        // The callers join their domains and paths with and without a slash: "//" counts as "/".
        string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
        while (path.Contains("//")) path = path.Replace("//", "/");
        string route = path.TrimStart('/').ToLowerInvariant();
        Console.WriteLine($"{request.HttpMethod} {request.Url.PathAndQuery}");
        string answer = messages.Handle(route, request, body)
                        ?? payments.Handle(route, request, body, response);
        if (answer == null && route == "ipaddress.aspx")
            answer = request.RemoteEndPoint.Address.ToString();
        if (answer == null && route.Contains("aㆁ大byt"))
            answer = "<html><body>Signed in</body></html>"; // the sign-in link on URLName (ITSLogin)
        if (answer == null && request.HttpMethod == "UpdateUserPhotoCount")
            answer = photoCounts.AddOrUpdate(route, 1, (_, n) => n + 1).ToString(); // the admin feedback's executive photo: times looked up
        if (answer == null && route == "" && request.HttpMethod == "GET")
            answer = ""; // the key-file probe with an empty KeyFileLocation: the server is up
        if (answer != null)
        {
            Send(response, answer);
            return;
        }
        string file = Path.GetFullPath(Path.Combine(root, path.TrimStart('/')));
        if ((request.HttpMethod == "GET" || request.HttpMethod == "HEAD") && file.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(file))
        {
            byte[] data = File.ReadAllBytes(file);
            response.ContentLength64 = data.Length;
            if (request.HttpMethod == "GET") // HEAD: the program's FileExistsOnServer, before a download
                response.OutputStream.Write(data, 0, data.Length);
        }
        else
        {
            response.StatusCode = 404;
        }
    }
    catch (Exception ex)
    {
        Console.WriteLine(ex);
        response.StatusCode = 500;
    }
    finally
    {
        response.Close();
    }
}

static void Send(HttpListenerResponse response, string text)
{
    if (text == "") return; // an empty answer, or one the handler has written itself
    byte[] data = Encoding.UTF8.GetBytes(text);
    response.ContentLength64 = data.Length;
    response.OutputStream.Write(data, 0, data.Length);
}
