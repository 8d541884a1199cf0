// Stand-in for SQL Server: speaks TDS to the site's SqlClient and runs the statements on PostgreSQL.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStub;

static class Program
{
    public static string PgConn = "";
    public static bool Verbose;

    public static void Log(string msg) => Console.Error.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {msg}");

    static int Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        string listen = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("TDS_LISTEN") ?? "127.0.0.1:1433";
        PgConn = Environment.GetEnvironmentVariable("PG_CONN") ?? "Host=127.0.0.1;Port=5433;Username=postgres;Database=person";
        if (!PgConn.Contains("Error Detail", StringComparison.OrdinalIgnoreCase))
            PgConn += ";Include Error Detail=true";   // e.g. "Key (id)=(1) already exists." in error messages
        Verbose = Environment.GetEnvironmentVariable("TDS_LOG") is "1" or "true";
        int colon = listen.LastIndexOf(':');
        var ep = new IPEndPoint(IPAddress.Parse(listen[..colon].Trim('[', ']')), int.Parse(listen[(colon + 1)..]));
        var listener = new TcpListener(ep);
        listener.Start(512);
        Log($"SQL Server stand-in listening on {ep}, PostgreSQL: {PgConn}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}
