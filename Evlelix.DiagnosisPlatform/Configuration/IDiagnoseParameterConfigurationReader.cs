using Evlelix.DiagnosisPlatform.Configuration.Data;

using System.Diagnostics.CodeAnalysis;

namespace Evlelix.DiagnosisPlatform.Configuration
{
    /// <summary>
    /// Interface of the DiagnoseParameterConfigurationReader
    /// </summary>
    internal interface IDiagnoseParameterConfigurationReader
    {
        /// <summary>
        /// Gets the diagnostic configuration parameters.
        /// </summary>
        /// <value>
        /// The diagnose parameter configuration data.
        /// </value>
        IDiagnoseParameterConfiguration DiagnoseParameterConfigurationData { get;}
    }
}
