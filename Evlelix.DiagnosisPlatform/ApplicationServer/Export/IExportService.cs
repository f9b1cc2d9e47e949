using System.Collections.Generic;
using Evlelix.DiagnosisPlatform.ApplicationServer.Dto;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.Export
{
    /// <summary>Service to export request-data to file(s).</summary>
    internal interface IExportService
    {                    
        /// <summary>Saves with specified path.</summary>
        /// <param name="serverResultList">The server result list.</param>
        /// <param name="filePath">File path.</param>
        void Save(List<ApplicationServerRequest> serverResultList, string filePath);
        /// <summary>
        /// Overload for already prepared export rows; callers pick it by the list element type.
        /// </summary>
        void Save(List<RequestExport> serverResultList, string filePath);
    }
}
