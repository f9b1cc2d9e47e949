namespace Evlelix.DiagnosisPlatform.ApplicationServer
{
    /// <summary>
    /// Manages the application server and communication.
    /// </summary>
    internal interface IApplicationServerManager
    {
        /// <summary>
        /// add a configuration.
        /// </summary>
        /// <param name="config">Configuration.</param>
        void AddConfiguration(Configuration config);

        /// <summary>
        /// Checks the application server list.
        /// </summary>
        /// <param name="appServerList">The application server list.</param>
        /// <param name="filePath">The file path.</param>
        /// <returns>true if AppServer is valid.</returns>
        bool CheckAppServerList(int[] appServerList, string filePath);

        /// <summary>
        /// check connection state (offline online).
        /// </summary>
        /// <returns>Integer with the current state.</returns>
        int CheckAppServerlistAvailability();

        /// <summary>
        /// method that is able to delete a configuration by id.
        /// </summary>
        /// <param name="id">Config id.</param>
        void DeleteConfigurationById(int id);

        /// <summary>
        /// method that is able to delete a configuration by name.
        /// </summary>
        /// <param name="name">Config name.</param>
        void DeleteConfigurationByName(string name);

        /// <summary>
        /// Get a config by an id.
        /// </summary>
        /// <param name="id">Config id.</param>
        /// <returns>Config.</returns>
        Configuration GetConfigurationById(int id);

        /// <summary>
        /// Get a config by a name.
        /// </summary>
        /// <param name="name">name of the configuration.</param>
        /// <returns>config.</returns>
        Configuration GetConfigurationByName(string name);

        /// <summary>
        /// Determines whether [is application server available] [the specified application server configuration identifier].
        /// </summary>
        /// <param name="applicationServerConfigurationId">The application server configuration identifier.</param>
        /// <returns>true if the application server is available.</returns>
        bool IsAppServerAvailable(int applicationServerConfigurationId);
    }
}
