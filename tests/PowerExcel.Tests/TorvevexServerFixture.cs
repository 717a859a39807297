using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Caching;

namespace PowerExcel.Tests
{
    /// <summary>
    /// Starts the Torvevex server stand-in (stubs/TorvevexServer) in this process on a free 127.0.0.1 port, with a fresh
    /// copy of its sample data, and empties MemoryCache.Default so that TorvevexServices starts without cached logins.
    /// The sample data (stubs/TorvevexServer/TorvevexData.json):
    ///   customer "Acme"; database "Demo" (Windows logins act as "alice"); users alice/alice123 and bob/bob123;
    ///   dimensions Region ("All Regions" = North + South + East; subset "Main Regions" = North, South),
    ///   Time (2016, 2017; flat), Measures (Profit = Sales - Cost, weights 1 and -1; subset "Inputs" = Sales, Cost);
    ///   cube "Sales" (Region, Time, Measures) with leaf values, e.g. North 2016 Sales 100, Cost 60; East 2017 is empty;
    ///   saved slice "Profit by Region" (rows Region ALL, columns Time ALL, page Measures Profit).
    /// </summary>
    public sealed class TorvevexServerFixture : IDisposable
    {
        readonly TorvevexServer.Server server;

        public string Url { get { return server.Url; } }

        /// <summary>Milliseconds that the stand-in waits before it answers each request.</summary>
        public int Delay { get { return server.Delay; } set { server.Delay = value; } }

        TorvevexServerFixture(TorvevexServer.Server server) { this.server = server; }

        public static TorvevexServerFixture Start()
        {
            // Keys are collected into a list first, then removed one by one.
            foreach (var key in MemoryCache.Default.Select(kv => kv.Key).ToList())
                MemoryCache.Default.Remove(key);
            // The port from FreePort may be taken again before server.Start binds it, so the start
            // is retried on a new port. Attempts 0 to 4 are caught and the sixth failure
            // propagates.
            for (int attempt = 0; ; attempt++)
            {
                // Each attempt builds a new server, and so a fresh data copy. The failed one is
                // disposed below.
                var server = new TorvevexServer.Server(TorvevexServer.Server.DefaultDataFile);
                try
                {
                    server.Start(FreePort());
                    return new TorvevexServerFixture(server);
                }
                catch (HttpListenerException) when (attempt < 5)
                {
                    server.Dispose();
                }
            }
        }

        static int FreePort()
        {
            // Port 0 lets the OS pick a free port. The probe is stopped at once, so the port is
            // only known to be free at that moment.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose() { server.Dispose(); }
    }
}
