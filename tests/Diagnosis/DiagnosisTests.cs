using System;
using System.IO;
using BRIVARIA.exceptions;
using Evlelix.DiagnosisPlatform.Exceptions;
using StandInServer;
using Xunit;

namespace Evlelix.Tests.Diagnosis
{
    [Collection("WorkingDirectory")]
    public class DiagnosisTests
    {
        private const string Framework = @"Software\IxraFen\Installation Framework";

        private static string SchemaPath => Path.Combine(Path.GetDirectoryName(typeof(DiagnosisTests).Assembly.Location), "schemas");

        private static DiagnosisPlatform.Diagnosis NewDiagnosis(TestDirectory dir, params (string, object)[] registry)
        {
            PlatformSetup.Registry(registry);
            dir.WriteDiagnosisPlatformConfiguration(("PathToHPSK", "no-such-dir"), ("SchemaPath", SchemaPath));
            return new DiagnosisPlatform.Diagnosis();
        }

        private static long Unix(int year, int month, int day, int hour = 0, int minute = 0, int second = 0) =>
            new DateTimeOffset(new DateTime(year, month, day, hour, minute, second, DateTimeKind.Local)).ToUnixTimeSeconds();

        [Fact]
        public void EveryStartKeyJobEndsInTheRefusalOfTheLicenceManager()
        {
            using (var dir = new TestDirectory())
            {
                var diagnosis = NewDiagnosis(dir);

                // the refusals that the licence manager wrapper translates become start key errors ...
                Assert.IsType<PathNotExistsException>(Assert.Throws<DiagnosisStartKeyException>(() => diagnosis.CheckStartKey("AAAA-BBBB", 252)).InnerException.InnerException);
                Assert.Throws<DiagnosisStartKeyException>(() => diagnosis.SaveStartKey("AAAA-BBBB", 252));
                Assert.Throws<DiagnosisStartKeyException>(() => diagnosis.GetStartKeyProperties(252));
                Assert.Throws<DiagnosisStartKeyException>(() => diagnosis.CheckStartKeyTemporary(252));
                // ... the others reach the caller as they are
                Assert.Throws<PathNotExistsException>(() => diagnosis.CheckStartKeyValidityXD());
                Assert.Throws<PathNotExistsException>(() => diagnosis.GetAppIdWis());
                Assert.Throws<PathNotExistsException>(() => diagnosis.GetAppIdXentry());
                Assert.Throws<PathNotExistsException>(() => diagnosis.GetFreezeDate());
                Assert.Throws<PathNotExistsException>(() => diagnosis.IsUpdateAllowed());
                Assert.Throws<PathNotExistsException>(() => diagnosis.IsUpdateMandatory());
                Assert.Throws<PathNotExistsException>(() => diagnosis.HasVehicleCategoryBit(2));
                Assert.Throws<PathNotExistsException>(() => diagnosis.IsCar());
                Assert.Throws<PathNotExistsException>(() => diagnosis.IsCommercialVehicle());
            }
        }

        [Fact]
        public void TheStartKeyDownloadNeedsTheLicenceManagerOnlineAndOffline()
        {
            var port = TestDirectory.FreePort();
            using (var dir = new TestDirectory())
            {
                PlatformSetup.Registry();
                dir.WriteDiagnosisPlatformConfiguration(("PathToHPSK", "no-such-dir"), ("SchemaPath", SchemaPath), ("ZbusUrl", $"http://127.0.0.1:{port}/zbus"));
                using (new Server(port).Add("/zbus", new ZbusService()))
                {
                    Assert.Throws<PathNotExistsException>(() => new DiagnosisPlatform.Diagnosis().DownloadAndSaveXdStartKey());
                }

                Assert.Throws<PathNotExistsException>(() => new DiagnosisPlatform.Diagnosis().DownloadAndSaveXdStartKey());
            }
        }

        [Fact]
        public void ReadsTheInstallationFromTheRegistry()
        {
            using (var dir = new TestDirectory())
            {
                var diagnosis = NewDiagnosis(dir, (Framework + @"\InstallationTechnology", "MSI"),
                    (Framework + @"\Modules\addon-a\IsAddOn", 1), (Framework + @"\Modules\addon-a\", @"addon-01234\17.9.1"),
                    (Framework + @"\Modules\tool\IsAddOn", 0), (Framework + @"\Modules\tool\", @"tool-7\1.0"),
                    (@"Software\IxraFen\Plattform\FlashLimitSD", 12),
                    (Framework + @"\LastReleaseUpdate", "03-15-2021 14:05:09"),
                    (Framework + @"\LastInstallAction", "01-02-2021 08:00:00"),
                    (Framework + @"\LastSuccessfulAddOnUpToDateCheck", "04-01-2021 10.30.00"));

                Assert.Equal(new[] { "1234" }, diagnosis.GetInstalledAddOns());
                Assert.Equal(12, diagnosis.GetFlashLimitSD());
                // no registry value: the diagnosis parameter file
                dir.Write("DiagnosisParameter.xml", "<DiagnosisParameterConfiguration><FlashLimitSD>10</FlashLimitSD><FlashLimitXentry>7</FlashLimitXentry></DiagnosisParameterConfiguration>");
                Assert.Equal(7, diagnosis.GetFlashLimitXentry());
                Assert.Equal(Unix(2021, 3, 15, 14, 5, 9), diagnosis.GetLastUpdate());
                Assert.Equal(Unix(2021, 1, 2, 8), diagnosis.GetInstallationDate());
                Assert.Equal(Unix(2021, 4, 1, 10, 30), diagnosis.GetAllAddonsInstalledDate());

                dir.Write("DiagnosisParameter.xml", "<DiagnosisParameterConfiguration><FlashLimitXentry>many</FlashLimitXentry></DiagnosisParameterConfiguration>");
                Assert.Throws<DiagnosisFlashLimitException>(() => diagnosis.GetFlashLimitXentry());
                PlatformSetup.Set(Microsoft.Win32.Registry.LocalMachine, Framework + @"\LastReleaseUpdate", "2021-03-15");
                Assert.Throws<DiagnosisConfigurationException>(() => diagnosis.GetLastUpdate());
            }
        }

        [Fact]
        public void ReadsAHybridUpdaterInstallationFromItsUpdateInformation()
        {
            using (var dir = new TestDirectory())
            {
                var diagnosis = NewDiagnosis(dir,
                    (Framework + @"\InstallationTechnology", "HU"), (Framework + @"\ReleaseVersion", "21.05.3"),
                    (Framework + @"\Releases\21.05.3\Addons\4711\Installed", 1), (Framework + @"\Releases\20.12.1\Addons\9999\Installed", 1));
                dir.Write("UpdateInformation.xml", @"<updateInformation version='1.0'><releases>
  <release status='inactive' installationDate='12-01-2020'>XENTRY 12/2020</release>
  <release status='active' installationDate='05-20-2021'>XENTRY 05/2021</release>
</releases><addOns lastSync='06-01-2021 09.15.00' /></updateInformation>");

                Assert.Equal(new[] { "4711" }, diagnosis.GetInstalledAddOns());
                Assert.Equal(Unix(2021, 5, 20), diagnosis.GetInstallationDate());
                Assert.Equal(Unix(2021, 6, 1, 9, 15), diagnosis.GetAllAddonsInstalledDate());
                var release = diagnosis.GetRelease();
                Assert.Equal("XENTRY 05/2021", release.ReleaseString);
                Assert.Equal((2021, 5, 3), (release.ReleaseYear, release.ReleaseMonth, release.ReleaseBuild));

                // a file that fails its schema
                dir.Write("UpdateInformation.xml", "<updateInformation version='1.0'><releases><release status='current' installationDate='x'>X</release></releases></updateInformation>");
                Assert.Throws<DiagnosisConfigurationException>(() => diagnosis.GetInstallationDate());
            }
        }

        [Fact]
        public void ReadsTheReleaseOfTheInstalledProduct()
        {
            using (var dir = new TestDirectory())
            {
                var products = dir.Write("products.ini", @"[{11111111-2222-3333-4444-555555555555}]
UpgradeCode={AAAAAAAA-BBBB-CCCC-DDDD-EEEEEEEEEEEE}
ProductName=XENTRY 03/2022
VersionString=22.03.4
");
                Environment.SetEnvironmentVariable("EVLELIX_MSI_PRODUCTS", products);
                try
                {
                    var diagnosis = NewDiagnosis(dir, (Framework + @"\InstallationTechnology", "MSI"), (Framework + @"\UpgradeCode", "{aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee}"));
                    var release = diagnosis.GetRelease();
                    Assert.Equal("XENTRY 03/2022 22.03.4", release.ReleaseStringFull);
                    Assert.Equal((2022, 3, 4), (release.ReleaseYear, release.ReleaseMonth, release.ReleaseBuild));

                    // a property that the product lacks is an error of its own
                    dir.Write("products.ini", "[{11111111-2222-3333-4444-555555555555}]\nUpgradeCode={AAAAAAAA-BBBB-CCCC-DDDD-EEEEEEEEEEEE}\nVersionString=22.03.4\n");
                    Assert.Contains("'1608'", Assert.Throws<DiagnosisReleaseInfoException>(() => diagnosis.GetRelease()).Message);

                    PlatformSetup.Set(Microsoft.Win32.Registry.LocalMachine, Framework + @"\UpgradeCode", "{00000000-bbbb-cccc-dddd-eeeeeeeeeeee}");
                    Assert.Throws<DiagnosisReleaseInfoException>(() => diagnosis.GetRelease());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("EVLELIX_MSI_PRODUCTS", null);
                }
            }
        }

        [Fact]
        public void WithSimulationEveryMethodAnswersFromTheSimulationFile()
        {
            using (var dir = new TestDirectory())
            {
                dir.Write("DiagnosisAPISim.xml", @"<DiagnosisAPISim>
  <CheckStartKeyTemporary>true</CheckStartKeyTemporary><CheckStartKeyValidityXD>2</CheckStartKeyValidityXD>
  <DownloadAndSaveXdStartKey>3</DownloadAndSaveXdStartKey><GetAppIdWis>56</GetAppIdWis><GetAppIdXentry>252</GetAppIdXentry>
  <GetFlashLimitSD>11</GetFlashLimitSD><GetFlashLimitXentry>22</GetFlashLimitXentry><GetFreezeDate>20193107</GetFreezeDate>
  <GetInstallationDate>03-15-2021 14:05:09</GetInstallationDate><GetLastUpdate>03-16-2021 14:05:09</GetLastUpdate>
  <GetAllAddonsInstalledDate>03-17-2021 14:05:09</GetAllAddonsInstalledDate><GetInstalledAddOns>1234,5678</GetInstalledAddOns>
  <GetRelease>XENTRY 05/2021 21.05.3a</GetRelease>
  <HasVehicleCategoryBit><VehicleCategory id='0'>true</VehicleCategory><VehicleCategory id='1'>false</VehicleCategory></HasVehicleCategoryBit>
  <IsCar>true</IsCar><IsCommercialVehicle>false</IsCommercialVehicle><IsUpdateAllowed>true</IsUpdateAllowed><IsUpdateMandatory>false</IsUpdateMandatory>
</DiagnosisAPISim>");
                var diagnosis = NewDiagnosis(dir, (@"Software\IxraFen\DPAPI\SIM", "1"));

                Assert.True(diagnosis.CheckStartKeyTemporary(252));
                Assert.Equal(2, diagnosis.CheckStartKeyValidityXD());
                Assert.Equal(3, diagnosis.DownloadAndSaveXdStartKey());
                Assert.Equal(56, diagnosis.GetAppIdWis());
                Assert.Equal(252, diagnosis.GetAppIdXentry());
                Assert.Equal(11, diagnosis.GetFlashLimitSD());
                Assert.Equal(22, diagnosis.GetFlashLimitXentry());
                Assert.Equal(20190731, diagnosis.GetFreezeDate());
                Assert.Equal(Unix(2021, 3, 15, 14, 5, 9), diagnosis.GetInstallationDate());
                Assert.Equal(Unix(2021, 3, 16, 14, 5, 9), diagnosis.GetLastUpdate());
                Assert.Equal(Unix(2021, 3, 17, 14, 5, 9), diagnosis.GetAllAddonsInstalledDate());
                Assert.Equal(new[] { "1234", "5678" }, diagnosis.GetInstalledAddOns());
                Assert.Equal((2021, 5, 3), (diagnosis.GetRelease().ReleaseYear, diagnosis.GetRelease().ReleaseMonth, diagnosis.GetRelease().ReleaseBuild));
                Assert.True(diagnosis.HasVehicleCategoryBit(0));
                Assert.False(diagnosis.HasVehicleCategoryBit(1));
                Assert.True(diagnosis.IsCar());
                Assert.False(diagnosis.IsCommercialVehicle());
                Assert.True(diagnosis.IsUpdateAllowed());
                Assert.False(diagnosis.IsUpdateMandatory());
            }
        }
    }
}
