// Stand-in for the game's auth and backend servers: console entry point.
// Usage: dotnet run -- [port]   (or STUB_SERVER_PORT=...; default 5077)
using System;
using System.Threading;

namespace StubServers
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string p = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("STUB_SERVER_PORT");
            int port = 5077;
            if (!string.IsNullOrEmpty(p) && !int.TryParse(p, out port)) { Console.Error.WriteLine("bad port: " + p); return 2; }
            StubServer s = StubServer.Start(port);
            Console.WriteLine("listening on " + s.BaseUrl);
            Thread.Sleep(Timeout.Infinite); // until killed; fine with or without a terminal
            return 0;
        }
    }
}
