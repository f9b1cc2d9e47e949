using System;
using BRIVARIA;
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
        }
    }
}
