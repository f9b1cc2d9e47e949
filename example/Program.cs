using System;
using System.IO;
using System.Linq;
using System.Threading;
using BRIVARIA;
using Evlelix.DiagnosisPlatform;
using Evlelix.DiagnosisPlatform.Enumerations;
using Evlelix.DiagnosisPlatform.Shared.Services.DiagnosisPlatformConfigurationReader;
using SystemWrapper;
using SystemWrapper.IO;

namespace Example
{
    /// <summary>
    /// Calls one job of each part of the library.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var licenseString = args.Length > 0 ? args[0] : "abcd1234efgh5678";

            Console.WriteLine("== BRIVARIA");
            var brivaria = Brivaria.GetInstance();
            Console.WriteLine("Formatted licence: " + Brivaria.FormatLicenseString(licenseString));
            try
            {
                brivaria.ValidateLicense(licenseString);
                Console.WriteLine("Licence valid");
            }
            catch (Exception e)
            {
                Console.WriteLine("Licence refused: " + e.GetType().Name + " " + e.Message);
            }

            Console.WriteLine("== Shared");
            var configuration = new DiagnosisPlatformConfigurationReaderService(new FileWrap(), new EnvironmentWrap(), new PathWrap()).DiagnosisPlatformConfiguration;
            Console.WriteLine("Licence-key service: " + configuration.ZbusUrl);

            using (var server = new StandInServer.Server(18080))
            {
                server.Add("/", new StandInServer.DownloadService("files", server.Port));

                Console.WriteLine("== Download");
                var download = new Download();
                var catalog = download.GetFilteredCatalog(download.CatalogFilterRequestFactory.Create("engine")).Result;
                foreach (var item in catalog.FileItems)
                {
                    Console.WriteLine($"Catalog item: {item.Filename} {item.Rssid}");
                }

                var id = download.StartDownload(catalog.FileItems.First().Rssid, Path.GetFullPath("downloaded")).Result;
                var information = download.GetDownloadInformation(id).Result;
                while (information.State == DownloadState.Progress)
                {
                    Thread.Sleep(50);
                    information = download.GetDownloadInformation(id).Result;
                }

                Console.WriteLine($"Download {id}: {information.State} into {information.Destination}");
            }

            Console.WriteLine("== Platform");
            // this machine's country setting, as Windows keeps it
            using (var geo = Microsoft.Win32.Registry.Users.CreateSubKey(@".DEFAULT\Control Panel\International\Geo"))
            {
                geo.SetValue("Nation", "94");
            }

            var platform = new Platform();
            Console.WriteLine("Platform: " + platform.GetPlatformName());
            Console.WriteLine("OS: " + (PlatformEnums.WindowsVersionType)platform.GetCurrentOS());
            Console.WriteLine("Language: " + platform.GetLanguageISO());
            Console.WriteLine("Country: " + platform.GetCountryISO());

            Console.WriteLine("== Network");
            var network = new Network();
            Console.WriteLine("Online capable mode: " + network.GetDetailedOnlineCapableMode());
            foreach (var networkInterface in network.GetNetworkInterfaces())
            {
                Console.WriteLine($"Interface {networkInterface.Name}: connected {network.GetNetworkInterfaceInformation(networkInterface).IsConnected}");
            }

            using (var server = new StandInServer.Server(18080))
            {
                server.Add("/appserver", new StandInServer.ApplicationServer());
                Console.WriteLine("Application server 1 available: " + network.IsAppServerAvailable(1));
            }

            Console.WriteLine("== Diagnosis");
            var diagnosis = new Diagnosis();
            Console.WriteLine("Flash limit SD: " + diagnosis.GetFlashLimitSD());
            try
            {
                Console.WriteLine("Start key validity: " + diagnosis.CheckStartKeyValidityXD());
            }
            catch (Exception e)
            {
                Console.WriteLine("Start key refused: " + e.GetType().Name + " " + e.Message);
            }
        }
    }
}
