using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Evlelix.DiagnosisPlatform.ApplicationServer;
using Evlelix.DiagnosisPlatform.ApplicationServer.Dto;
using Evlelix.DiagnosisPlatform.Exceptions;
using Evlelix.DiagnosisPlatform.Proxy;
using Evlelix.DiagnosisPlatform.VehicleNetworkSettings.Objects;
using Microsoft.Win32;
using StandInServer;
using Xunit;

namespace Evlelix.Tests.Network
{
    [Collection("WorkingDirectory")]
    public class NetworkTests
    {
        private const string Sid = "S-1-5-21-1004336348-1177238915-682003330-1001";

        private const string DefaultConfigurations = @"<DefaultConfigurations><Configurations>
  <Configuration id='1' name='AS1' allowredirect='false'>
    <Addresses><Address id='1' isDefault='true' isAlternative='false' isSelected='false'><Port>8080</Port><Url>http://127.0.0.1:PORT/world/</Url>
      <Regions><Region id='1' countries='DE,AT'><Port>8081</Port><ServerCheck type='1' expectedresponse='ALIVE'>http://127.0.0.1:PORT/appserver/de</ServerCheck><Url>http://127.0.0.1:PORT/de/</Url></Region></Regions>
    </Address></Addresses>
    <CustomParameters><Parameter key='UseCase'>x</Parameter></CustomParameters>
    <ServerCheck type='1' expectedresponse='ALIVE'>http://127.0.0.1:PORT/appserver/world</ServerCheck>
  </Configuration>
  <Configuration id='2' name='AS2' allowredirect='false'>
    <Addresses><Address id='1' isDefault='true' isAlternative='false' isSelected='false'><Port>8080</Port><Url>http://127.0.0.1:PORT/</Url></Address></Addresses>
    <CustomParameters />
    <ServerCheck type='1' expectedresponse='ALIVE'>http://127.0.0.1:PORT/missing</ServerCheck>
  </Configuration>
</Configurations><Version>1.0</Version></DefaultConfigurations>";

        /// <summary>
        /// An OpenShell PC in Germany, with the network configuration files of the working directory.
        /// </summary>
        private static DiagnosisPlatform.Network NewNetwork(TestDirectory dir, string model = "Generic PC", params (string, object)[] registry)
        {
            PlatformSetup.Registry(registry);
            PlatformSetup.Nation("94");
            PlatformSetup.Wmi(dir, model);
            dir.WriteDiagnosisPlatformConfiguration(("PathToHPSK", "no-such-dir"), ("IsXusManagerUsed", "true"));
            // read once per process: every path in it is relative to the working directory
            dir.Write("NetworkConfiguration.xml", @"<NetworkConfiguration>
  <ApplicationServerCustomConfigurationFilePath>AppServerCustom.xml</ApplicationServerCustomConfigurationFilePath>
  <ApplicationServerDefaultConfigurationFilePath>AppServerDefault.xml</ApplicationServerDefaultConfigurationFilePath>
  <CurrentDatFilePath>current.dat</CurrentDatFilePath><HttpRequestTimeout>5</HttpRequestTimeout><IgnoreNcsiFileBody>false</IgnoreNcsiFileBody>
  <ProxyConfigurationFilePath>ProxyConfiguration.xml</ProxyConfigurationFilePath><SettingsFilePath>Settings.xml</SettingsFilePath><XmlExportFilePath>export.xml</XmlExportFilePath>
</NetworkConfiguration>");
            return new DiagnosisPlatform.Network();
        }

        private static void UseApplicationProxy(DiagnosisPlatform.Network network, int port)
        {
            var proxyConfig = new ProxyConfiguration { ProxyEnabled = true, BypassOnLocal = true };
            proxyConfig.Proxy.Address = "127.0.0.1";
            proxyConfig.Proxy.Port = port;
            network.SetIsCurrentDesktopUserProxyEnabled(false);
            network.SetApplicationProxyConfiguration(proxyConfig);
        }

        [Fact]
        public void AddsGetsAndDeletesApplicationServerConfigurations()
        {
            using (var dir = new TestDirectory())
            {
                dir.Write("AppServerDefault.xml", DefaultConfigurations.Replace("PORT", "1"));
                var network = NewNetwork(dir);

                // the German region replaces the default address and server check
                var as1 = network.GetConfigurationById(1);
                Assert.Equal("AS1", as1.Name);
                Assert.Equal("http://127.0.0.1:1/de/", as1.Adresses.Single().Url);
                Assert.Equal("http://127.0.0.1:1/appserver/de", as1.ServerCheck.Url);

                // a custom address of a default configuration is merged into it
                as1.Adresses = as1.Adresses.Concat(new[] { new CustomAddress { Id = 100, Url = "http://127.0.0.1:1/mine/", Port = 1 } }).ToArray();
                network.AddConfiguration(as1);
                network.AddConfiguration(new Configuration { Id = 300, Name = "Mine", Adresses = new[] { new CustomAddress { Id = 100, Url = "http://127.0.0.1:1/", IsDefault = true } } });
                Assert.Equal(new[] { 1, 100 }, network.GetConfigurationByName("as1").Adresses.Select(a => a.Id));
                Assert.Equal(300, network.GetConfigurationByName("Mine").Id);

                network.DeleteConfigurationById(300);
                Assert.Throws<NetworkApplicationServerException>(() => network.GetConfigurationById(300));
                network.DeleteConfigurationByName("AS1");
                Assert.Equal(new[] { 1 }, network.GetConfigurationById(1).Adresses.Select(a => a.Id));
                Assert.Throws<NetworkApplicationServerException>(() => network.DeleteConfigurationByName("AS1"));
            }
        }

        [Fact]
        public void ChecksWhichApplicationServersAnswer()
        {
            var port = TestDirectory.FreePort();
            using (var dir = new TestDirectory())
            using (new Server(port).Add("/appserver", new ApplicationServer()))
            {
                dir.Write("AppServerDefault.xml", DefaultConfigurations.Replace("PORT", port.ToString()));
                var network = NewNetwork(dir);

                Assert.True(network.IsAppServerAvailable(1));
                Assert.False(network.IsAppServerAvailable(2));
                Assert.True(network.CheckAppServerList(new[] { 2, 1 }, Path.Combine(dir.Path, "list.xml")));
                var export = File.ReadAllText(Path.Combine(dir.Path, "list.xml"));
                Assert.Contains("name=\"AS1\" isApplicationServerAvailable=\"True\"", export);
                Assert.Contains("name=\"AS2\" isApplicationServerAvailable=\"False\"", export);
                Assert.Equal(1, network.CheckAppServerlistAvailability());
            }
        }

        [Fact]
        public void KeepsTheApplicationAndTheDesktopUserProxyConfiguration()
        {
            using (var dir = new TestDirectory())
            {
                var network = NewNetwork(dir);
                Environment.SetEnvironmentVariable("EVLELIX_ACTIVE_SESSION_SID", Sid);
                Registry.Users.CreateSubKey(Sid + @"\Software\Microsoft\Windows\CurrentVersion\Internet Settings").Dispose();
                try
                {
                    var desktop = new ProxyConfiguration { ProxyEnabled = true, BypassList = "*.corp.local", BypassOnLocal = true };
                    desktop.Proxy.Address = "proxy.corp.local";
                    desktop.Proxy.Port = 3128;
                    network.SetCurrentDesktopUserProxyConfiguration(desktop);
                    var readBack = network.GetCurrentDesktopUserProxyConfiguration();
                    Assert.True(readBack.ProxyEnabled && readBack.BypassOnLocal);
                    Assert.Equal("*.corp.local", readBack.BypassList);
                    Assert.Equal("proxy.corp.local", readBack.Proxy.Address);
                    Assert.Equal(3128, readBack.Proxy.Port);

                    // the desktop user's proxy applies while it is enabled
                    Assert.True(network.GetIsCurrentDesktopUserProxyEnabled());
                    Assert.Equal("proxy.corp.local", network.GetProxyConfiguration().Proxy.Address);
                    Assert.Equal(3128, network.GetProxy("http://update.example.com/").Port);
                    Assert.Null(network.GetProxy("http://build.corp.local/"));
                    Assert.Null(network.GetProxy("http://127.0.0.1/"));

                    UseApplicationProxy(network, 8888);
                    Assert.False(network.GetIsCurrentDesktopUserProxyEnabled());
                    Assert.Equal(8888, network.GetApplicationProxyConfiguration().Proxy.Port);
                    Assert.Equal(8888, network.GetProxyConfiguration().Proxy.Port);
                    Assert.Equal("127.0.0.1", network.GetProxy("http://update.example.com/").Address);

                    // a failed save (no encryption key for the password) leaves the previous file
                    var withPassword = new ProxyConfiguration { ProxyEnabled = true };
                    withPassword.Proxy.Address = "proxy.example.com";
                    withPassword.Proxy.Port = 9999;
                    withPassword.Proxy.Password = "secret";
                    Assert.Throws<InvalidOperationException>(() => network.SetApplicationProxyConfiguration(withPassword));
                    Assert.Equal(8888, network.GetProxy("http://update.example.com/").Port);

                    // a proxy auto-config script decides per URL
                    var pac = dir.Write("proxy.pac", "function FindProxyForURL(url, host) { return shExpMatch(host, '*.example.com') ? 'PROXY 127.0.0.1:3129; DIRECT' : 'DIRECT'; }");
                    var scripted = new ProxyConfiguration { ProxyEnabled = true, AutoConfigUrl = new Uri(pac).AbsoluteUri };
                    network.SetApplicationProxyConfiguration(scripted);
                    Assert.Equal(3129, network.GetProxy("http://update.example.com/").Port);
                    Assert.Null(network.GetProxy("http://update.example.org/"));

                    // OpenShell keeps an application proxy
                    var applicationOnly = new ProxyConfiguration();
                    network.SetProxyConfiguration(applicationOnly);
                    Assert.False(network.GetApplicationProxyConfiguration().ProxyEnabled);
                    Assert.Null(network.GetProxy("http://update.example.com/"));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("EVLELIX_ACTIVE_SESSION_SID", null);
                }
            }
        }

        [Fact]
        public void TellsWhetherTheInternetIsReachable()
        {
            using (var dir = new TestDirectory())
            using (var ncsi = new ConnectivityTestProxy(0))
            {
                var network = NewNetwork(dir);
                UseApplicationProxy(network, ncsi.Port);
                Assert.True(network.GetNetworkConnectivityStatusIndicator());

                UseApplicationProxy(network, TestDirectory.FreePort());
                Assert.False(network.GetNetworkConnectivityStatusIndicator());
            }
        }

        [Fact]
        public void TellsWhetherATimeServerAnswers()
        {
            using (var dir = new TestDirectory())
            {
                var network = NewNetwork(dir, "Generic PC", (@"SYSTEM\CurrentControlSet\Services\w32time\Parameters\NtpServer", "127.0.0.1,0x9"));
                using (new SntpResponder())
                {
                    Assert.True(network.IsTimeServerAvailable());
                }

                Assert.False(network.IsTimeServerAvailable());
            }
        }

        [Fact]
        public void AnswersTheOnlineCapableModeOfThePlatform()
        {
            using (var dir = new TestDirectory())
            {
                var network = NewNetwork(dir);
                Assert.Equal(1, network.GetDetailedOnlineCapableMode());
                Assert.True(network.IsOnlineCapableMode());

                // XENTRY Connect reads its network profile
                var connect = NewNetwork(dir, "XENTRY Connect");
                Assert.Equal(-4, connect.GetDetailedOnlineCapableMode());
                dir.Write("current.dat", "[other]\nProfileType=Workshop\n");
                Assert.Equal(-5, connect.GetDetailedOnlineCapableMode());
                dir.Write("current.dat", "[Global]\nName=Garage\nProfileType = Workshop\n");
                Assert.Equal(2, connect.GetDetailedOnlineCapableMode());
                dir.Write("current.dat", "[global]\nProfileType=Service24H\n");
                Assert.Equal(0, connect.GetDetailedOnlineCapableMode());
                Assert.False(connect.IsOnlineCapableMode());
            }
        }

        [Fact]
        public void StoresVehicleNetworkSettingsEncryptedWithTheMachineKey()
        {
            using (var dir = new TestDirectory())
            {
                var network = NewNetwork(dir, "Generic PC", (@"DPAPI\Activ", 1));
                var settings = new NetworkSettings
                {
                    LanSettings = new LanSettings { InterfaceSettings = new InterfaceSettings { IsDhcpEnabled = true }, ProxySettings = new ProxySettings { FullyQualifiedHostName = "proxy", Port = 3128, Password = "lan-secret" } },
                    WifiSettings = new WifiSettings { Ssid = "workshop", Password = "wifi-secret", ProxySettings = new ProxySettings() }
                };

                // the machine key container is the installer's: without it nothing is stored
                var container = new CspParameters { KeyContainerName = "DiagnosisPlatformAPI", Flags = CspProviderFlags.UseMachineKeyStore };
                using (var rsa = new RSACryptoServiceProvider(container) { PersistKeyInCsp = false })
                {
                    rsa.Clear();
                }

                Assert.Throws<NetworkCoreException>(() => network.SetVehicleNetworkSettings(settings));
                using (var rsa = new RSACryptoServiceProvider(container))
                {
                    rsa.ExportParameters(false);
                }

                network.SetVehicleNetworkSettings(settings);
                var stored = File.ReadAllText(Path.Combine(dir.Path, "vns", "NetworkSettings.xml"));
                Assert.DoesNotContain("wifi-secret", stored);
                Assert.DoesNotContain("workshop", stored);

#pragma warning disable CS0618 // the job of the deprecated overload is tested too
                var readBack = network.GetVehicleNetworkSettings();
                Assert.Equal("workshop", readBack.WifiSettings.Ssid);
                Assert.Equal("wifi-secret", readBack.WifiSettings.Password);
                Assert.Equal("lan-secret", readBack.LanSettings.ProxySettings.Password);

                // re-encryption for a caller's public key goes through RSACng, which Mono lacks
                Assert.Throws<NotImplementedException>(() => network.GetVehicleNetworkSettings("-----BEGIN PUBLIC KEY-----\nAQI=\n-----END PUBLIC KEY-----"));

                settings.LanSettings.ProxySettings.User = "mechanic";
                network.SetVehicleNetworkSettings(settings);
                Assert.Throws<VehicleNetworkSettingsServiceException>(() => network.GetVehicleNetworkSettings());
#pragma warning restore CS0618
            }
        }

        [Fact]
        public void FindsTheXentryUpdateServiceInEachOfItsSources()
        {
            using (var dir = new TestDirectory())
            {
                // the XUS manager file
                var network = NewNetwork(dir);
                dir.Write("xus.json", "{\"local\":{\"mode\":1,\"remoteip\":\"10.1.2.3\"}}");
                Assert.Equal("10.1.2.3", network.GetXentryUpdateServiceIp());
                Assert.Equal((int)DiagnosisPlatform.NetworkEnums.OperationMode.XentryUpdateServiceRds, network.GetXentryUpdateServiceMode());

                // the online update file
                dir.WriteDiagnosisPlatformConfiguration(("PathToHPSK", "no-such-dir"), ("IsXusManagerUsed", "false"));
                dir.Write("OnlineUpdate.xml", @"<configuration><userSettings><Bririfen.UpdateCenter.Properties.Settings>
<setting name='OnlineUpdateEnabled'><value>True</value></setting><setting name='ServerUrl'><value>127.0.0.1</value></setting>
<setting name='UsbMode'><value>False</value></setting></Bririfen.UpdateCenter.Properties.Settings></userSettings></configuration>");
                network = new DiagnosisPlatform.Network();
                Assert.Equal("127.0.0.1", network.GetXentryUpdateServiceIp());
                Assert.Equal((int)DiagnosisPlatform.NetworkEnums.OperationMode.XentryUpdateServiceLight, network.GetXentryUpdateServiceMode());

                // the RetUS file of a XENTRY Tab
                var tab = NewNetwork(dir, "XENTRY Tab");
                dir.Write("retus.xml", "<config><RetusConfiguration><Address>10.9.8.7</Address></RetusConfiguration></config>");
                Assert.Equal("10.9.8.7", tab.GetXentryUpdateServiceIp());
                Assert.Equal((int)DiagnosisPlatform.NetworkEnums.OperationMode.XentryUpdateServiceRds, tab.GetXentryUpdateServiceMode());
                dir.Write("retus.xml", "<config><RetusConfiguration><Address>127.0.0.1</Address></RetusConfiguration></config>");
                Assert.Equal((int)DiagnosisPlatform.NetworkEnums.OperationMode.XentryUpdateServiceLight, tab.GetXentryUpdateServiceMode());
            }
        }

        [Fact]
        public void ListsTheNetworkInterfacesAndTheirState()
        {
            using (var dir = new TestDirectory())
            {
                var network = NewNetwork(dir);
                var expected = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                    .Where(ni => ni.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback).ToList();
                var interfaces = network.GetNetworkInterfaces();
                Assert.Equal(expected.Select(ni => ni.Name), interfaces.Select(ni => ni.Name));
                foreach (var ni in interfaces)
                {
                    var information = network.GetNetworkInterfaceInformation(ni);
                    Assert.Equal(expected.Single(e => e.Name == ni.Name).OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up, information.IsConnected);
                }

                Assert.False(network.IsAirplaneModeActivated());
            }
        }
    }
}
