using System;

/// <summary>
/// Evlelix.DiagnosisPlatform NamespaceDoc
/// </summary>
namespace Evlelix.DiagnosisPlatform
{
    /// <summary>
    /// Provides properties for debugging purpose.
    /// </summary>
    internal interface INetworkSimulation
    {
        /// <summary>
        /// Gets the simulation enabled.
        /// </summary>
        /// <value>
        /// The simulation enabled.
        /// </value>
        Boolean SimulationEnabled
        {
            // Read-only here; no setter is declared, so the value is fixed by the implementing
            // class.
            get;
        }

        /// <summary>
        /// Gets the vehicle network settings file path.
        /// </summary>
        /// <value>
        /// The vehicle network settings file path.
        /// </value>
        String VehicleNetworkSettingsFilePath
        {
            // Only a path is exposed; reading the file is left to the caller.
            get;
        }
    }
}
