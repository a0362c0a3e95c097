// Stand-in for SQL Server, which can't run here: a small TDS server on 127.0.0.1 that the program's
// SqlClient (Mono's) logs into. Its data is an in-memory SQLite database made at start from the
// *.sql files beside this file (tables, seed rows, and stored procedures written as SQLite
// statements; Database.cs says how a procedure is written).
// Usage: dotnet run --project stubs/SqlServer -- [port] [folder of *.sql]   (defaults: 1433, this folder)
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn;

static class Program
{
    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
        string folder = args.Length > 1 ? args[1] : FindSqlFolder();
        var db = new Database(folder);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SqlServer stand-in on 127.0.0.1:{port}, {db.ProcedureCount} procedures from {folder}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new TdsSession(client, db).Run()) { IsBackground = true }.Start();
        }
    }

    // The *.sql files sit beside the project file; the build output is a few folders below it.
    static string FindSqlFolder()
    {
        foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
        {
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "SqlServer.csproj"))) return dir.FullName;
                string sub = Path.Combine(dir.FullName, "stubs", "SqlServer");
                if (File.Exists(Path.Combine(sub, "SqlServer.csproj"))) return sub;
            }
        }
        return Directory.GetCurrentDirectory();
    }
}
