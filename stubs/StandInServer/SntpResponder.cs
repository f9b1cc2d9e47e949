// Stand-in for a time server: an SNTP (RFC 4330) responder on 127.0.0.1 that answers each client
// request with the current time of this machine.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace StandInServer
{
    public sealed class SntpResponder : IDisposable
    {
        private static readonly DateTime NtpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly UdpClient udp;

        public SntpResponder(int port = 123)
        {
            udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (true)
            {
                UdpReceiveResult request;
                try
                {
                    request = await udp.ReceiveAsync();
                }
                catch (Exception)
                {
                    return;
                }

                if (request.Buffer.Length < 48 || (request.Buffer[0] & 0x7) != 3)
                {
                    continue;
                }

                var reply = new byte[48];
                reply[0] = (byte)((request.Buffer[0] & 0x38) | 4); // same version, mode 4 (server)
                reply[1] = 1; // stratum: primary reference
                Array.Copy(request.Buffer, 40, reply, 24, 8); // originate = the client's transmit time
                var now = Timestamp(DateTime.UtcNow);
                Array.Copy(now, 0, reply, 16, 8); // reference
                Array.Copy(now, 0, reply, 32, 8); // receive
                Array.Copy(now, 0, reply, 40, 8); // transmit
                await udp.SendAsync(reply, reply.Length, request.RemoteEndPoint);
            }
        }

        private static byte[] Timestamp(DateTime time)
        {
            var ticks = (time - NtpEpoch).Ticks;
            var seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
            var fraction = (ulong)(ticks % TimeSpan.TicksPerSecond) * 0x100000000UL / TimeSpan.TicksPerSecond;
            var value = (seconds << 32) | fraction;
            var bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            return bytes;
        }

        public void Dispose() => udp.Close();
    }
}
