/*
 * Writes server check results to an XML file. Each Save overload builds a list DTO stamped with
 * the current local time, copies every result into a per-server DTO and hands the whole DTO to
 * SerializeXmlToFile. The first overload also asks the injected configuration handler for each
 * server's check URI. ArgumentNullException and InvalidOperationException are rethrown as
 * NetworkCoreException, with the file path in the message and the original kept as the inner
 * exception. Other exception types pass through unwrapped.
 */
using System;
using System.Collections.Generic;
using Evlelix.DiagnosisPlatform.ApplicationServer.Export;
using Evlelix.DiagnosisPlatform.ApplicationServer.Export.Objects;
using Evlelix.DiagnosisPlatform.ApplicationServer.Service;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.NetworkHelpers;
using Evlelix.DiagnosisPlatform.Services.ConfigurationReader.Objects;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.Export
{
    internal class ExportService : IExportService
    {
        private readonly IConfigurationHandling configurationHandling;

        public ExportService(IConfigurationHandling configurationHandling)
        {
            this.configurationHandling = configurationHandling;
        }

        public void Save(List<ApplicationServerRequest> serverResultList, string filePath)
        {
            try
            {
                // The "o" format writes the local time with its UTC offset, so readers can parse
                // the timestamp back exactly.
                var dto = new ApplicationServerRequestListDto()
                {
                    Lastupdate = DateTime.Now.ToString("o"),
                    Servers = new List<ServerDto>()
                };

                foreach (var r in serverResultList)
                {
                    // The URL comes from configuration for each server, not from the request
                    // itself, and availability is stored as the boolean's ToString text.
                    dto.Servers.Add(new ServerDto()
                    {
                        Name = r.ApplicationServer.Name,
                        IsApplicationServerAvailable = r.IsAppServerAvailable.ToString(),
                        Url = configurationHandling.GetServerCheckUriFromConfiguration(r.ApplicationServer).ToString()
                    });
                }
                dto.SerializeXmlToFile(filePath, false);
            }
            catch (Exception ex) when (ex is ArgumentNullException || ex is InvalidOperationException)
            {
                var msg = $"Error saving list of {nameof(ApplicationServerRequest)} to file '{filePath}'";
                throw new NetworkCoreException(msg, ex);
            }
        }

        public void Save(List<RequestExport> serverResultList, string filePath)
        {
            try
            {
                var listDto = new RequestExportListDto {  Lastupdate = DateTime.Now.ToString("o") };
                listDto.Servers = new List<BackendServerDto>();
                foreach( RequestExport s in serverResultList)
                {
                    // Online is copied unchanged and Adress is turned into its ToString text,
                    // which BackendServerDto writes as the element's inner text.
                    listDto.Servers.Add( new BackendServerDto{ DisplayName = s.DisplayName, Online = s.Online, Adress = s.Adress.ToString() });
                }

                listDto.SerializeXmlToFile(filePath, false);

            }
            catch (Exception ex) when (ex is ArgumentNullException || ex is InvalidOperationException)
            {
                var msg = $"Error saving list of {nameof(RequestExport)} to file '{filePath}'";
                throw new NetworkCoreException(msg, ex);
            }
        }

    }
}
