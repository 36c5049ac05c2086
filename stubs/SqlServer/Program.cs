// Stand-in for Microsoft SQL Server, which can't be had here. The framework's System.Data.SqlClient (under Mono)
// talks TDS to it as to SQL Server; it answers PRELOGIN (no encryption) and LOGIN7, and hands every stored-procedure
// call (RPC), sp_executesql and SQL batch on to PostgreSQL, where the procedures of MitaLor/sql/ are written.
// Usage: SqlServerStandIn [port] [PostgreSQL connection string]
//   defaults: $SQLSERVER_PORT or 14330; $SQLSERVER_PG, or Host=127.0.0.1;Port=$PGPORT (55432);Username=postgres;Database=mitalor
using System.Net;
using System.Net.Sockets;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330";
            string pg = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("SQLSERVER_PG")
                ?? $"Host=127.0.0.1;Port={Environment.GetEnvironmentVariable("PGPORT") ?? "55432"};Username=postgres;Database=mitalor";

            var listener = new TcpListener(IPAddress.Loopback, int.Parse(port));
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1,{port}, handing calls on to PostgreSQL ({pg})");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(new Session(client, pg).Run) { IsBackground = true }.Start();
            }
        }
    }
}
