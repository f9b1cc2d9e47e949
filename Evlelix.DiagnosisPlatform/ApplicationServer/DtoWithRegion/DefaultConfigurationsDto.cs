using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Evlelix.DiagnosisPlatform.Aspects;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    /// <summary>
    /// Root of the default configurations file: the configurations and their version.
    /// </summary>
	[NetworkApiTracingAspect(MethodType.Activity)]
	[Serializable]
	[ExcludeFromCodeCoverage]
    [XmlRoot(ElementName = "DefaultConfigurations")]
    public class DefaultConfigurationsDto
    {
        /// <summary>
        /// The list starts empty, so an object created in code always has a list to add to; when
        /// reading XML, the serializer fills the existing list.
        /// </summary>
        List<ConfigurationDto> configurations = new List<ConfigurationDto>();
        string version;

        /// <summary>
        /// The default configurations.
        /// </summary>
        [XmlArray("Configurations")]
        [XmlArrayItem("Configuration", typeof(ConfigurationDto))]
        public List<ConfigurationDto> Configurations
        {
            get { return configurations; }
            // Assigning null here is allowed, and the Configurations element is then not written.
            set { configurations = value; }
        }

        /// <summary>
        /// The version of the default configurations.
        /// </summary>
        [XmlElement("Version")]
        public string Version
        {
            // Version is kept as free text and is not parsed or compared here.
            get { return version; }
            set { version = value; }
        }
    }
}
