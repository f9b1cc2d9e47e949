using Evlelix.DiagnosisPlatform.Configuration.Data.UpdateCenterDto;
using System.Diagnostics.CodeAnalysis;


namespace Evlelix.DiagnosisPlatform.Configuration
{
    /// <summary>
    /// Interface of the UpdateConfigurationReader
    /// </summary>
    internal interface IUpdateInformationReader
    {
        /// <summary>
        /// Gets the release and add on information.
        /// </summary>
        /// <value>
        /// The update information data.
        /// </value>
        IUpdateInformation UpdateInformationData { get;}
    }
}
