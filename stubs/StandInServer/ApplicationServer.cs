// Stand-in for an application server: its reachability check answers the "challenge" it is sent.
using System.Net;

namespace StandInServer
{
    public sealed class ApplicationServer : IRoute
    {
        public void Handle(HttpListenerContext context, string subPath)
        {
            Server.Respond(context, 200, "text/plain", context.Request.QueryString["challenge"] ?? string.Empty);
        }
    }
}
