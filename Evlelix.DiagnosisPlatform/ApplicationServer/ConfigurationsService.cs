namespace Evlelix.DiagnosisPlatform.ApplicationServer
{
    using System;
    using System.IO;
    using Evlelix.DiagnosisPlatform.ApplicationServer.Dto;
    using Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion;
    using Evlelix.DiagnosisPlatform.Exceptions;
    using Evlelix.DiagnosisPlatform.Xml;

    /// <summary>
    /// Loads and saves the application server configuration files. A custom file that does not exist
    /// yet holds no configuration; every other failure becomes <see cref="NetworkApplicationServerException"/>.
    /// </summary>
    internal class ConfigurationsService : IConfigurationsService
    {
        public CustomConfigurations LoadCustomConfigurations(string filename)
        {
            return File.Exists(filename) ? Load<CustomConfigurations>(filename) : new CustomConfigurations();
        }

        public DefaultConfigurations LoadDefaultConfigurations(string filename)
        {
            return Load<DefaultConfigurations>(filename);
        }

        public DefaultConfigurationsDto LoadDefaultConfigurationsWithRegion(string filename)
        {
            return Load<DefaultConfigurationsDto>(filename);
        }

        public void SaveCustomConfigurations(string filename, CustomConfigurations config)
        {
            try
            {
                new ObjectXmlSerializer<CustomConfigurations>().Save(config, filename);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is InvalidOperationException)
            {
                throw new NetworkApplicationServerException($"Error saving the application server configurations to '{filename}'", ex);
            }
        }

        private static T Load<T>(string filename) where T : class
        {
            try
            {
                return new ObjectXmlSerializer<T>().Load(filename, XMLvalidation.Dtd);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is InvalidOperationException || ex is System.Xml.XmlException)
            {
                throw new NetworkApplicationServerException($"Error loading the application server configurations from '{filename}'", ex);
            }
        }
    }
}
