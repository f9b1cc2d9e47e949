// Starts the stand-in server on 127.0.0.1 by hand:
//   StandInServer.exe <port> [--downloads <folder>] [--ncsi-proxy <port>] [--sntp]
// The licence-key service answers at /zbus, the application server check at /appserver.
using System;
using System.Threading;

namespace StandInServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args.Length == 0 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("usage: StandInServer.exe <port> [--downloads <folder>] [--ncsi-proxy <port>] [--sntp]");
                Environment.Exit(2);
                return;
            }

            var server = new Server(port).Add("/zbus", new ZbusService()).Add("/appserver", new ApplicationServer());
            for (int i = 1; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--downloads":
                        server.Add("/", new DownloadService(args[++i], port));
                        break;
                    case "--ncsi-proxy":
                        new ConnectivityTestProxy(int.Parse(args[++i]));
                        break;
                    case "--sntp":
                        new SntpResponder();
                        break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        Environment.Exit(2);
                        return;
                }
            }

            Console.WriteLine($"stand-in server listening on http://127.0.0.1:{port}/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
