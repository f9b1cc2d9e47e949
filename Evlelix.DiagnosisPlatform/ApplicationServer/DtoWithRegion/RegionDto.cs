using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Evlelix.DiagnosisPlatform.Aspects;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    /// <summary>
    /// Class that defines a region, i.e. a combination of connection settings and countries in this region.
    /// </summary>
	[NetworkApiTracingAspect(MethodType.Activity)]
	[Serializable]
	[ExcludeFromCodeCoverage]
    public class RegionDto
    {
        /// <summary>
        /// Countries is kept as a single attribute string; it is not split into a list here.
        /// </summary>
        String countries;
        int id;
        int port;
        ServerCheckDto serverCheck;
        string url;

        public RegionDto()
        {
            // The constructor creates an empty check so ServerCheck is never null on a new
            // instance; XmlSerializer also runs this constructor, so a file without a ServerCheck
            // element still yields a check with type 0 and null strings.
            serverCheck = new ServerCheckDto();
        }

        /// <summary>
        /// The ID of the region.
        /// </summary>
        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// The countries in this region.
        /// </summary>
        [XmlAttribute("countries")]
        public string Countries
        {
            get { return countries; }
            set { countries = value; }
        }

        /// <summary>
        /// The port to connect to the server with.
        /// </summary>
        [XmlElement("Port")]
        public int Port
        {
            // Port stays 0 when the Port element is absent.
            get { return port; }
            set { port = value; }
        }

        /// <summary>
        /// The server check configuration for this region.
        /// </summary>		
        [XmlElement("ServerCheck", typeof(ServerCheckDto))]
        public ServerCheckDto ServerCheck
        {
            get { return serverCheck; }
            // A null assigned here is kept, and XmlSerializer then writes no ServerCheck element.
            set { serverCheck = value; }
        }

        /// <summary>
        /// The URL of the server for this region.
        /// </summary>
        [XmlElement("Url")]
        public string Url
        {
            get { return url; }
            set { url = value; }
        }       
    }
}
