// Stand-in for the operator's web servers and gateways, which can't be had here: a small HTTP
// server on 127.0.0.1 that serves the files under its root folder (the updater's new version
// and other download paths).
// Usage: dotnet run --project stubs/WebServer -- [port] [root]   (defaults: 8085, ./www)
using System.Net;

int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
string root = Path.GetFullPath(args.Length > 1 ? args[1] : "www");
var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"WebServer stand-in on http://127.0.0.1:{port}/ serving {root}");
while (true)
{
    var context = listener.GetContext();
    var request = context.Request;
    var response = context.Response;
    Console.WriteLine($"{request.HttpMethod} {request.Url.PathAndQuery}");
    string path = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/')));
    if (request.HttpMethod == "GET" && path.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(path))
    {
        byte[] body = File.ReadAllBytes(path);
        response.ContentLength64 = body.Length;
        response.OutputStream.Write(body, 0, body.Length);
    }
    else
    {
        response.StatusCode = 404;
    }
    response.Close();
}
