/*
 * Maps a servers XML document for XmlSerializer: each repeated server element becomes one
 * ServerDto in Servers, and the root's lastupdate attribute fills Lastupdate. The tracing and
 * metric aspects are applied to the class and to both properties.
 */
using Evlelix.DiagnosisPlatform.Services.ConfigurationReader;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.Services.ConfigurationReader.Objects
{
    // Klasse fuer Applikationsserver-Request-Info-XML
    [Aspects.MethodTraceAttribute]
    [Aspects.MethodMetricAttribute]
    [Serializable]
    [ExcludeFromCodeCoverage]
    [XmlRoot("servers")]
    public class ApplicationServerRequestListDto
    {
        private List<ServerDto> servers;
        [Aspects.MethodTraceAttribute]
        [Aspects.MethodMetricAttribute]
        [XmlElement("server")]
        public List<ServerDto> Servers
        {
            get => servers;
            set => servers = value;
        }
        /// <summary>
        /// Held as the attribute's raw text; nothing here parses or checks it as a date.
        /// </summary>
        private string lastupdate;
        [Aspects.MethodTraceAttribute]
        [Aspects.MethodMetricAttribute]

        [XmlAttribute("lastupdate")]
        public string Lastupdate
        {
            get => lastupdate;
            set => lastupdate = value;
        }
    }
}
