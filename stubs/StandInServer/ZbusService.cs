// Stand-in for the licence-key service ("Zbus"). Being a licence server, it refuses every request:
// each answer is a <result> with code DOES_NOT_EXIST and neither a system number nor a start key.
using System.Net;
using System.Security;

namespace StandInServer
{
    public sealed class ZbusService : IRoute
    {
        public void Handle(HttpListenerContext context, string subPath)
        {
            Server.ReadBody(context);
            Server.Respond(context, 200, "application/xml",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><result><code>DOES_NOT_EXIST</code><hardwareID></hardwareID>" +
                "<message>" + SecurityElement.Escape("The licence-key service refuses every request.") + "</message>" +
                "<startkey></startkey><systemNumber></systemNumber></result>");
        }
    }
}
