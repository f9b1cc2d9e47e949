// Starts the stand-in server on 127.0.0.1 by hand: StandInServer.exe <port> [--downloads <folder>]
// The licence-key service answers at /zbus.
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
                Console.Error.WriteLine("usage: StandInServer.exe <port> [--downloads <folder>]");
                Environment.Exit(2);
                return;
            }

            var server = new Server(port).Add("/zbus", new ZbusService());
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--downloads":
                        server.Add("/", new DownloadService(args[i + 1], port));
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
