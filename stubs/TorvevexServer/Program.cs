// Stand-in for the Torvevex OLAP server: the console program. Usage: TorvevexServer.exe [--port N] [--data FILE]
// (defaults: port 5000, the sample TorvevexData.json beside the exe). Listens on http://127.0.0.1:N/api only.
using System;
using System.Threading;

namespace TorvevexServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 5000;
            string data = Server.DefaultDataFile;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
                else
                {
                    Console.Error.WriteLine("usage: TorvevexServer.exe [--port N] [--data FILE]");
                    return 2;
                }
            }
            var server = new Server(data);
            Console.WriteLine(server.Start(port));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
