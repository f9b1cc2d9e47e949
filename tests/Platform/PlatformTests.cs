using System;
using System.IO;
using BRIVARIA.exceptions;
using Evlelix.DiagnosisPlatform.Exceptions;
using Xunit;

namespace Evlelix.Tests.Platform
{
    [Collection("WorkingDirectory")]
    public class PlatformTests
    {
        private static DiagnosisPlatform.Platform NewPlatform(TestDirectory dir, string model, params (string, object)[] registry)
        {
            PlatformSetup.Registry(registry);
            PlatformSetup.Nation("94");
            PlatformSetup.Wmi(dir, model, "10.0.22631", "SN-4711", "SystemId=ab1234", "CountryIso=FR");
            dir.WriteDiagnosisPlatformConfiguration(("PathToHPSK", "no-such-dir"));
            return new DiagnosisPlatform.Platform();
        }

        [Fact]
        public void IdentifiesAnOpenShellSystem()
        {
            using (var dir = new TestDirectory())
            {
                var platform = NewPlatform(dir, "Generic PC", (@"Installation Framework\DAI_APPTYPE", "XD"), (@"SDTOOLS\Language", "fr"));
                Directory.CreateDirectory(Path.Combine(dir.Path, "install", "release"));

                Assert.Equal(100, platform.GetPlatform());
                Assert.Equal("OpenShell", platform.GetPlatformName());
                Assert.True(platform.IsOpenShell());
                Assert.False(platform.IsXentryConnect() || platform.IsXentryTab() || platform.IsXentryStandardPC() || platform.IsXentryDiagnosis());
                Assert.Equal("OpenShell", platform.GetSystemName());
                Assert.Equal("DE", platform.GetCountryISO());
                Assert.Equal("FR", platform.GetLanguageISO());
                Assert.Equal("SN-4711", platform.GetSystemSerialNo());
                Assert.Equal("XD", platform.GetAppType());
                Assert.True(platform.IsInstallDirAvailable());
            }
        }

        [Fact]
        public void AnswersOsFactsFromWmi()
        {
            using (var dir = new TestDirectory())
            {
                var platform = NewPlatform(dir, "Generic PC");
                Assert.Equal(40, platform.GetCurrentOS());
                Assert.Equal(new[] { "KB5005565", "KB5006670" }, platform.GetMsHotfixes());

                PlatformSetup.Wmi(dir, "Generic PC", "6.1.7601");
                Assert.Equal(10, platform.GetCurrentOS());
            }
        }

        [Fact]
        public void HardwareAndLicenceIdsEndInTheRefusalOfTheLicenceManager()
        {
            using (var dir = new TestDirectory())
            {
                var platform = NewPlatform(dir, "Generic PC");
                Assert.Throws<PathNotExistsException>(() => platform.GetHardwareId());
                Assert.Throws<PathNotExistsException>(() => platform.GetOldHardwareId());
                Assert.Throws<PathNotExistsException>(() => platform.GetLicenseHardwareId());
                // the OpenShell system number needs the hardware id before the licence-key service is asked
                Assert.Throws<PathNotExistsException>(() => platform.GetSystemId());
            }
        }

        [Fact]
        public void ReadsTheIdentityOfADiagnosisPadFromItsFiles()
        {
            using (var dir = new TestDirectory())
            {
                dir.Write("backup/systemid.txt", "ab0042\n");
                dir.Write("systemname.txt", "line one\nPAD-0042\n");
                dir.Write("systemxml.xml", "<SystemDataOrig><settings><country>IT</country></settings></SystemDataOrig>");
                dir.Write("language.txt", "es\n");
                dir.Write("imageversion.txt", "IMG 24.3\n");
                dir.Write("recoveryversion.txt", "REC 7.1\n");
                var platform = NewPlatform(dir, "XENTRY Diagnosis Pad");

                Assert.Equal(53, platform.GetPlatform());
                Assert.Equal("XENTRY Diagnosis Pad", platform.GetPlatformName());
                Assert.True(platform.IsXentryDiagnosisPad1());
                Assert.True(platform.IsXentryDiagnosis());
                Assert.Equal("AB0042", platform.GetSystemId());
                Assert.Equal("PAD-0042", platform.GetSystemName());
                Assert.Equal("IT", platform.GetCountryISO());
                Assert.Equal("ES", platform.GetLanguageISO());
                Assert.Equal("IMG 24.3", platform.GetImageVersion());
                Assert.Equal("REC 7.1", platform.GetRecoveryVersion());

                // on a Diagnosis device the install folder must be a link
                Directory.CreateDirectory(Path.Combine(dir.Path, "real", "release"));
                Directory.CreateDirectory(Path.Combine(dir.Path, "install", "release"));
                Assert.False(platform.IsInstallDirAvailable());
                Directory.Delete(Path.Combine(dir.Path, "install"), true);
                Mono.Unix.UnixFileSystemInfo.GetFileSystemEntry(Path.Combine(dir.Path, "real")).CreateSymbolicLink(Path.Combine(dir.Path, "install"));
                Assert.True(platform.IsInstallDirAvailable());
            }
        }

        [Fact]
        public void ReadsTheIdentityOfADiagnosisPad2FromTheOemStrings()
        {
            using (var dir = new TestDirectory())
            {
                var platform = NewPlatform(dir, "XENTRY Diagnosis Pad 2");
                Assert.Equal(54, platform.GetPlatform());
                Assert.True(platform.IsXentryDiagnosisPad2());
                Assert.Equal("AB1234", platform.GetSystemId());
                Assert.Equal("STARab1234", platform.GetSystemName());
                Assert.Equal("FR", platform.GetCountryISO());
            }
        }

        [Fact]
        public void TellsConnectTabAndStandardPcApart()
        {
            using (var dir = new TestDirectory())
            {
                var connect = NewPlatform(dir, "XENTRY Connect");
                Assert.Equal(50, connect.GetPlatform());
                Assert.Equal("XENTRY Connect", connect.GetPlatformName());
                Assert.Equal("Platform not supported.", Assert.Throws<PlatformSystemInfoException>(() => connect.GetSystemId()).Message);
                // the serial number is the version string of the connected VCI
                Assert.Throws<PlatformSystemInfoException>(() => connect.GetSystemSerialNo());
                Environment.SetEnvironmentVariable("EVLELIX_VCI_VERSION", "vci-2.4.1");
                try
                {
                    Assert.Equal("VCI-2.4.1", connect.GetSystemSerialNo());
                }
                finally
                {
                    Environment.SetEnvironmentVariable("EVLELIX_VCI_VERSION", null);
                }

                var tab = NewPlatform(dir, "XENTRY Tab");
                Assert.Equal(51, tab.GetPlatform());
                Assert.Equal("XENTRY Tab", tab.GetSystemName());
                Assert.Equal("000000", tab.GetSystemId());

                var standardPc = NewPlatform(dir, "Generic PC", (@"Installation Framework\DAI_ISBUAG", "1"));
                Assert.Equal(52, standardPc.GetPlatform());
                Assert.True(standardPc.IsXentryStandardPC());
                Assert.Equal("XENTRY Standard PC", standardPc.GetPlatformName());
                Assert.Equal("Standard-PC", standardPc.GetSystemName());
                Assert.Equal("000000", standardPc.GetSystemId());
            }
        }

        [Fact]
        public void ReportsMissingValuesAndUnsupportedPlatforms()
        {
            using (var dir = new TestDirectory())
            {
                var platform = NewPlatform(dir, "Generic PC");
                Assert.Throws<PlatformRegistryException>(() => platform.GetAppType());
                Assert.Equal("The current platform is not supported!", Assert.Throws<PlatformCoreException>(() => platform.GetImageVersion()).Message);
                Assert.Throws<PlatformCoreException>(() => platform.GetRecoveryVersion());

                Environment.SetEnvironmentVariable("EVLELIX_WMI_FILE", Path.Combine(dir.Path, "missing.xml"));
                Assert.Throws<PlatformWmiException>(() => platform.IsXentryConnect());
            }
        }

        [Fact]
        public void WithSimulationEveryMethodAnswersFromTheSimulationFile()
        {
            using (var dir = new TestDirectory())
            {
                dir.Write("PlatformAPISim.xml", @"<PlatformAPISim>
  <GetPlatform>53</GetPlatform><GetCurrentOS>30</GetCurrentOS><GetPlatformName>XENTRY Diagnosis Pad</GetPlatformName>
  <GetHardwareId>hw1</GetHardwareId><GetOldHardwareId>old1</GetOldHardwareId><GetLicenseHardwareId>lic1</GetLicenseHardwareId>
  <GetImageVersion>img</GetImageVersion><GetRecoveryVersion>rec</GetRecoveryVersion><GetLanguageISO>DE</GetLanguageISO>
  <GetSystemId>sys1</GetSystemId><GetSystemName>name1</GetSystemName><GetSystemSerialNo>serial1</GetSystemSerialNo>
  <GetCountryISO>AT</GetCountryISO><GetAppType>XD</GetAppType><IsInstallDirAvailable>true</IsInstallDirAvailable>
  <IsOpenShell>false</IsOpenShell><IsXentryConnect>false</IsXentryConnect><IsXentryTab>false</IsXentryTab>
  <IsXentryStandardPC>false</IsXentryStandardPC><IsXentryDiagnosis>true</IsXentryDiagnosis>
  <IsXentryDiagnosisPad1>true</IsXentryDiagnosisPad1><IsXentryDiagnosisPad2>false</IsXentryDiagnosisPad2>
  <GetMsHotfixes><Hotfix>KB1</Hotfix><Hotfix>KB2</Hotfix></GetMsHotfixes>
</PlatformAPISim>");
                Environment.SetEnvironmentVariable("EVLELIX_WMI_FILE", null);
                PlatformSetup.Registry((@"DPAPI\SIM", "1"));
                var platform = new DiagnosisPlatform.Platform();

                Assert.Equal(53, platform.GetPlatform());
                Assert.Equal(30, platform.GetCurrentOS());
                Assert.Equal("XENTRY Diagnosis Pad", platform.GetPlatformName());
                Assert.Equal("HW1", platform.GetHardwareId());
                Assert.Equal("OLD1", platform.GetOldHardwareId());
                Assert.Equal("LIC1", platform.GetLicenseHardwareId());
                Assert.Equal("img", platform.GetImageVersion());
                Assert.Equal("rec", platform.GetRecoveryVersion());
                Assert.Equal("DE", platform.GetLanguageISO());
                Assert.Equal("sys1", platform.GetSystemId());
                Assert.Equal("name1", platform.GetSystemName());
                Assert.Equal("serial1", platform.GetSystemSerialNo());
                Assert.Equal("AT", platform.GetCountryISO());
                Assert.Equal("XD", platform.GetAppType());
                Assert.True(platform.IsInstallDirAvailable());
                Assert.False(platform.IsOpenShell() || platform.IsXentryConnect() || platform.IsXentryTab() || platform.IsXentryStandardPC() || platform.IsXentryDiagnosisPad2());
                Assert.True(platform.IsXentryDiagnosis() && platform.IsXentryDiagnosisPad1());
                Assert.Equal(new[] { "KB1", "KB2" }, platform.GetMsHotfixes());
            }
        }
    }
}
