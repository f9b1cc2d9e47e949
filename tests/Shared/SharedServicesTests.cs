using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.WindowsSession;
using Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.Serialization;
using Evlelix.DiagnosisPlatform.Shared.Services.DiagnosisPlatformConfigurationReader;
using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.Registry;
using Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession;
using Evlelix.DiagnosisPlatform.Shared.Services.Serialization;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.HttpClient.Adaptor;
using Microsoft.Win32;
using SystemWrapper;
using SystemWrapper.IO;
using Xunit;

namespace Evlelix.Tests.Shared
{
    public class Person
    {
        public string Name { get; set; }

        public int Age { get; set; }
    }

    [Collection("WorkingDirectory")]
    public class SharedServicesTests
    {
        [Fact]
        public void RegistryServiceReadsWritesAndListsValues()
        {
            using (var root = Registry.LocalMachine.CreateSubKey(@"Software\EvlelixTest\Shared"))
            {
                root.SetValue("Text", "hello");
                root.SetValue("Flag", 1, RegistryValueKind.DWord);
                root.CreateSubKey("Child").Dispose();
            }

            using (var service = new RegistryService(RegistryHive.LocalMachine, RegistryView.Registry32))
            using (var key = service.Open(@"Software\EvlelixTest\Shared", true))
            {
                Assert.Equal("hello", key.GetRegistryValue<string>("Text"));
                Assert.Equal(1, key.GetRegistryValue<int>("Flag"));
                Assert.True(key.GetRegistryValue<bool>("Flag", true));
                // Mono's file-backed registry keeps key names in lower case
                Assert.Equal("child", key.GetRegistrySubKeyNames().Single(), ignoreCase: true);
                using (key.OpenSubKey("Child")) { }

                key.SetRegistryValue("Added", "x", RegistryValueKind.String);
                Assert.True(key.ExistsRegistryValue("Added"));
                Assert.Contains("Added", key.GetRegistryValueNames());
                key.DeleteRegistryValue("Added");
                Assert.False(key.ExistsRegistryValue("Added"));
                Assert.Throws<RegistryServiceException>(() => key.GetRegistryValue<string>("Added"));
                Assert.Throws<RegistryServiceException>(() => key.OpenSubKey("Missing"));
                Assert.Throws<RegistryServiceException>(() => service.Open(@"Software\EvlelixTest\Missing", false));
            }
        }

        [Fact]
        public void XmlSerializationRoundTripsADto()
        {
            var service = new XmlSerializationService();
            var xml = service.Serialize(new Person { Name = "Ada", Age = 36 });
            var person = service.Deserialize<Person>(xml);
            Assert.Equal("Ada", person.Name);
            Assert.Equal(36, person.Age);

            var content = service.ConvertToStringContent(person);
            Assert.Equal("application/xml", content.Headers.ContentType.MediaType);
            Assert.Contains("<Name>Ada</Name>", content.ReadAsStringAsync().Result);
            Assert.Throws<SerializationServiceException>(() => service.ConvertToStringContent(Tuple.Create(1)));
            Assert.Throws<SerializationServiceException>(() => service.Deserialize<Person>("<Person><Age>old</Age></Person>"));
        }

        [Fact]
        public void ConfigurationReaderReadsTheFileInTheWorkingDirectory()
        {
            var sample = Path.Combine(Path.GetDirectoryName(typeof(SharedServicesTests).Assembly.Location), "DiagnosisPlatformApiCfg.xml");
            using (var dir = new TestDirectory())
            {
                var reader = new DiagnosisPlatformConfigurationReaderService(new FileWrap(), new EnvironmentWrap(), new PathWrap());
                Assert.Throws<FileNotFoundException>(() => reader.DiagnosisPlatformConfiguration);

                File.Copy(sample, Path.Combine(dir.Path, "DiagnosisPlatformApiCfg.xml"));
                var configuration = new DiagnosisPlatformConfigurationReaderService(new FileWrap(), new EnvironmentWrap(), new PathWrap()).DiagnosisPlatformConfiguration;
                Assert.Equal(".", configuration.PathToHPSK);
                Assert.Equal("DownloadApiCfg.xml", configuration.DownloadApiConfigurationFileName);
                Assert.False(configuration.IsXusManagerUsed);
            }
        }

        [Fact]
        public void WindowsSessionServiceAnswersTheSidOfTheActiveSession()
        {
            var service = new WindowsSessionService();
            try
            {
                Environment.SetEnvironmentVariable("EVLELIX_ACTIVE_SESSION_SID", "S-1-5-21-1004336348-1177238915-682003330-1001");
                Assert.Equal("S-1-5-21-1004336348-1177238915-682003330-1001", service.GetSidFromActiveSession());
                Environment.SetEnvironmentVariable("EVLELIX_ACTIVE_SESSION_SID", null);
                Assert.Throws<WindowsSessionServiceException>(() => service.GetSidFromActiveSession());
            }
            finally
            {
                Environment.SetEnvironmentVariable("EVLELIX_ACTIVE_SESSION_SID", null);
            }
        }

        [Fact]
        public void HttpClientAdaptorSendsDirectlyAndThroughAProxy()
        {
            using (var server = new LoopbackHttp())
            using (var proxy = new LoopbackHttp())
            using (var client = new HttpClientAdaptor(new HttpClientFactory(), new HttpClientHandlerFactory()))
            {
                var url = $"http://127.0.0.1:{server.Port}/items/1";
                Assert.Equal("GET /items/1 ", client.GetAsync(url).Result.Content.ReadAsStringAsync().Result);
                Assert.Equal("POST /items/1 body", client.PostAsync(url, new StringContent("body")).Result.Content.ReadAsStringAsync().Result);
                Assert.Equal("DELETE /items/1 ", client.DeleteAsync(url).Result.Content.ReadAsStringAsync().Result);

                var webProxy = new WebProxy($"http://127.0.0.1:{proxy.Port}");
                Assert.Equal("GET http://download.invalid/items/1 ", client.GetAsync("http://download.invalid/items/1", webProxy).Result.Content.ReadAsStringAsync().Result);
            }
        }
    }
}
