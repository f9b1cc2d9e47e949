// Stand-in for the internet connectivity-test page (NCSI), reached through the proxy setting: it
// listens on 127.0.0.1 as an HTTP proxy and answers a request for any host's /ncsi.txt with the
// test text, every other request with 404. Nothing is forwarded.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace StandInServer
{
    public sealed class ConnectivityTestProxy : IDisposable
    {
        public const string TestText = "Microsoft NCSI";

        private readonly TcpListener listener;

        public ConnectivityTestProxy(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(Serve);
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        private async Task Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }

                using (client)
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var requestLine = reader.ReadLine() ?? string.Empty;
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }

                    var target = requestLine.Split(' ');
                    var found = target.Length > 1 && Uri.TryCreate(target[1], UriKind.Absolute, out var uri) && uri.AbsolutePath == "/ncsi.txt";
                    var body = Encoding.ASCII.GetBytes(found ? TestText : "not found");
                    var head = Encoding.ASCII.GetBytes($"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Type: text/plain\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }

        public void Dispose() => listener.Stop();
    }
}
