using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Evlelix.Tests
{
    /// <summary>
    /// A minimal HTTP/1.1 server on 127.0.0.1 answering each request with "METHOD TARGET BODY";
    /// being raw, it also answers as a proxy (absolute target).
    /// </summary>
    public sealed class LoopbackHttp : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public LoopbackHttp()
        {
            listener.Start();
            Task.Run(ServeAsync);
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        private async Task ServeAsync()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                using (client)
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var requestLine = reader.ReadLine();
                    int length = 0;
                    string header;
                    while (!string.IsNullOrEmpty(header = reader.ReadLine()))
                    {
                        if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                            length = int.Parse(header.Substring(15).Trim());
                    }
                    var body = new char[length];
                    for (int read = 0; read < length;) read += reader.Read(body, read, length - read);
                    var parts = requestLine.Split(' ');
                    var answer = Encoding.UTF8.GetBytes(parts[0] + " " + parts[1] + " " + new string(body));
                    var head = Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Length: {answer.Length}\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(answer, 0, answer.Length);
                }
            }
        }

        public void Dispose() => listener.Stop();
    }
}
