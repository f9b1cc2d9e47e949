namespace Evlelix.DiagnosisPlatform.ApplicationServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Evlelix.DiagnosisPlatform.ApplicationServer.Dto;
    using Evlelix.DiagnosisPlatform.ApplicationServer.Export;
    using Evlelix.DiagnosisPlatform.ApplicationServer.Service;
    using Evlelix.DiagnosisPlatform.Configuration;
    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.NetworkHelpers;
    using Evlelix.DiagnosisPlatform.Services.Connection;
    using Evlelix.DiagnosisPlatform.Wrapper.PlatformApi;

    /// <summary>
    /// Manages the application server configurations: the default file (with regions) merged with the
    /// custom file, where added configurations are kept. A server is available when its server check
    /// answers the expected response.
    /// </summary>
    internal class ApplicationServerManager : IApplicationServerManager
    {
        private readonly IConfigurationsService configurationsService;

        private readonly IFileHandling fileHandling;

        private readonly Lazy<IConfigurationHandling> configurationHandling = new Lazy<IConfigurationHandling>(() => new ConfigurationHandling(new PlatformApiWrap()));

        public ApplicationServerManager(IConfigurationsService configurationsService, IFileHandling fileHandling)
        {
            this.configurationsService = configurationsService ?? throw new ArgumentNullException(nameof(configurationsService));
            this.fileHandling = fileHandling ?? throw new ArgumentNullException(nameof(fileHandling));
        }

        private static string CustomFilePath => NetworkConfiguration.Instance.ApplicationServerCustomConfigurationFilePath;

        public void AddConfiguration(Configuration config)
        {
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            var customs = this.configurationsService.LoadCustomConfigurations(CustomFilePath);
            customs.Configurations = customs.Configurations.Where(c => c.Id != config.Id).Concat(new[] { config }).OrderBy(c => c.Id).ToArray();
            this.configurationsService.SaveCustomConfigurations(CustomFilePath, customs);
        }

        public bool CheckAppServerList(int[] appServerList, string filePath)
        {
            var results = appServerList.Select(id => this.Check(this.GetConfigurationById(id))).ToList();
            new ExportService(this.configurationHandling.Value).Save(results, filePath);
            return results.Any(r => r.IsAppServerAvailable);
        }

        public int CheckAppServerlistAvailability()
        {
            var results = this.GetConfigurations().Select(this.Check).ToList();
            if (!string.IsNullOrEmpty(NetworkConfiguration.Instance.XmlExportFilePath))
            {
                new ExportService(this.configurationHandling.Value).Save(results, NetworkConfiguration.Instance.XmlExportFilePath);
            }

            var available = results.FirstOrDefault(r => r.IsAppServerAvailable);
            if (available == null)
            {
                throw new NetworkApplicationServerException("No application server of the configurations could be reached.");
            }

            return available.ApplicationServer.Id;
        }

        public void DeleteConfigurationById(int id)
        {
            this.DeleteCustomConfiguration(c => c.Id == id, $"id {id}");
        }

        public void DeleteConfigurationByName(string name)
        {
            this.DeleteCustomConfiguration(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase), $"name '{name}'");
        }

        public Configuration GetConfigurationById(int id)
        {
            return this.GetConfigurations().FirstOrDefault(c => c.Id == id)
                   ?? throw new NetworkApplicationServerException($"No application server configuration with id {id}.");
        }

        public Configuration GetConfigurationByName(string name)
        {
            return this.GetConfigurations().FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                   ?? throw new NetworkApplicationServerException($"No application server configuration with name '{name}'.");
        }

        public bool IsAppServerAvailable(int applicationServerConfigurationId)
        {
            return this.Check(this.GetConfigurationById(applicationServerConfigurationId)).IsAppServerAvailable;
        }

        private ApplicationServerRequest Check(Configuration configuration)
        {
            var uri = this.configurationHandling.Value.GetServerCheckUriFromConfiguration(configuration);
            var available = new Http().CheckResponse(uri.ToString(), configuration.ServerCheck?.ExpectedResponse ?? string.Empty, configuration.AllowRedirect, NetworkConfiguration.Instance.HttpRequestTimeout, null);
            return new ApplicationServerRequest { ApplicationServer = configuration, IsAppServerAvailable = available };
        }

        private void DeleteCustomConfiguration(Func<Configuration, bool> match, string description)
        {
            var customs = this.configurationsService.LoadCustomConfigurations(CustomFilePath);
            if (!customs.Configurations.Any(match))
            {
                throw new NetworkApplicationServerException($"No custom application server configuration with {description}.");
            }

            customs.Configurations = customs.Configurations.Where(c => !match(c)).ToArray();
            this.configurationsService.SaveCustomConfigurations(CustomFilePath, customs);
        }

        /// <summary>
        /// The default configurations, each merged with the custom one of the same id, then the custom ones of other ids.
        /// </summary>
        private List<Configuration> GetConfigurations()
        {
            var defaultFilePath = NetworkConfiguration.Instance.ApplicationServerDefaultConfigurationFilePath;
            var defaults = this.fileHandling.FileExist(defaultFilePath)
                               ? this.configurationHandling.Value.PrepareDefaultConfiguration(this.configurationsService.LoadDefaultConfigurationsWithRegion(defaultFilePath)).Configurations
                               : new Configuration[0];
            var customs = this.configurationsService.LoadCustomConfigurations(CustomFilePath).Configurations;

            return defaults.Select(d => customs.FirstOrDefault(c => c.Id == d.Id) is Configuration custom ? d.Merge(custom) : d)
                .Concat(customs.Where(c => defaults.All(d => d.Id != c.Id)))
                .ToList();
        }
    }
}
