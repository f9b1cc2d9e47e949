using System;
using System.IO;
using System.Linq;
using System.Threading;
using Evlelix.DiagnosisPlatform;
using Evlelix.DiagnosisPlatform.Enumerations;
using Evlelix.DiagnosisPlatform.Exceptions;
using StandInServer;
using Xunit;

namespace Evlelix.Tests.Download
{
    [Collection("WorkingDirectory")]
    public class DownloadTests
    {
        private static Server StartDownloadService(TestDirectory dir, string folder, int bytesPerStep = 1 << 20)
        {
            var port = TestDirectory.FreePort();
            dir.WriteDiagnosisPlatformConfiguration();
            dir.Write("DownloadApiCfg.xml", $"<downloadApiConfiguration><downloadServiceAddress>127.0.0.1</downloadServiceAddress><downloadServicePort>{port}</downloadServicePort></downloadApiConfiguration>");
            return new Server(port).Add("/", new DownloadService(Path.Combine(dir.Path, folder), port, bytesPerStep));
        }

        [Fact]
        public void FiltersTheCatalogBySearchStringAndQueryStrings()
        {
            using (var dir = new TestDirectory())
            using (StartDownloadService(dir, "files"))
            {
                dir.Write("files/brake unit.bin", "brake");
                dir.Write("files/engine.bin", "engine");
                dir.Write("files/engine.txt", "notes");
                var download = new DiagnosisPlatform.Download();

                var request = download.CatalogFilterRequestFactory.Create("ENGINE");
                request.AddQueryString(QuerySource.Metadata, "ext=bin");
                var catalog = download.GetFilteredCatalog(request).Result;
                var item = Assert.Single(catalog.FileItems);
                Assert.Equal("engine.bin", item.Filename);
                Assert.Equal(1, catalog.Count);

                request = download.CatalogFilterRequestFactory.Create();
                request.AddQueryString(QuerySource.Filename, "brake unit.bin");
                request.AddQueryString(QuerySource.Hashsum, "5E8F9B07C0E2BC33B0FA5E6BE5E21C59");
                Assert.Empty(download.GetFilteredCatalog(request).Result.FileItems);

                Assert.Equal(3, download.GetFilteredCatalog(download.CatalogFilterRequestFactory.Create()).Result.FileItems.Count);
            }
        }

        [Fact]
        public void DownloadsAnItemIntoTheDestinationAndFollowsItUntilFinished()
        {
            using (var dir = new TestDirectory())
            using (StartDownloadService(dir, "files"))
            {
                dir.Write("files/engine.bin", "engine software");
                var download = new DiagnosisPlatform.Download();
                var rssid = download.GetFilteredCatalog(download.CatalogFilterRequestFactory.Create("engine")).Result.FileItems.Single().Rssid;

                var id = download.StartDownload(rssid, Path.Combine(dir.Path, "out")).Result;
                var information = download.GetDownloadInformation(id).Result;
                for (int i = 0; i < 100 && information.State == DownloadState.Progress; i++)
                {
                    Thread.Sleep(20);
                    information = download.GetDownloadInformation(id).Result;
                }

                Assert.Equal(DownloadState.Finished, information.State);
                Assert.Equal(100, information.Progress);
                Assert.Equal("engine software", File.ReadAllText(Path.Combine(dir.Path, "out", "engine.bin")));
            }
        }

        [Fact]
        public void CancelsARunningDownload()
        {
            using (var dir = new TestDirectory())
            using (StartDownloadService(dir, "files", bytesPerStep: 16))
            {
                dir.Write("files/big.bin", new string('x', 4096));
                var download = new DiagnosisPlatform.Download();

                var id = download.StartDownload(".*", Path.Combine(dir.Path, "out")).Result;
                Assert.Equal(id, download.CancelDownload(id).Result);
                Thread.Sleep(100);
                var information = download.GetDownloadInformation(id).Result;
                Assert.Equal(DownloadState.Canceled, information.State);
                Assert.True(information.Downloaded < 4096);
                Assert.False(File.Exists(Path.Combine(dir.Path, "out", "big.bin")));
            }
        }

        [Fact]
        public void AnswersTheXusStateCachedOrForced()
        {
            using (var dir = new TestDirectory())
            using (StartDownloadService(dir, "files"))
            {
                dir.Write("files/a.bin", "a");
                var download = new DiagnosisPlatform.Download();

                var cached = download.GetXusState().Result;
                Assert.Equal(XusMode.Direct, cached.LocalState.Mode);
                Assert.Equal(cached.LocalState.XusVersion, download.GetXusState().Result.LocalState.XusVersion);
                Assert.NotEqual(cached.LocalState.XusVersion, download.GetXusState(true).Result.LocalState.XusVersion);
                Assert.Equal(1, download.GetXusState().Result.LocalState.MetaStatus.Single().CatalogVersion);
            }
        }

        [Fact]
        public void ErrorAnswersReachTheCallerAsTheirExceptions()
        {
            using (var dir = new TestDirectory())
            using (StartDownloadService(dir, "files"))
            {
                var download = new DiagnosisPlatform.Download();
                var notReady = Assert.Throws<CatalogNotReadyException>(() => Unwrap(() => download.GetFilteredCatalog(download.CatalogFilterRequestFactory.Create()).Wait()));
                Assert.Equal(DownloadState.Progress, download.GetDownloadInformation(notReady.DownloadId).Result.State);

                dir.Write("files/a.bin", "a");
                Assert.Equal(DownloadState.Finished, download.GetDownloadInformation(notReady.DownloadId).Result.State);
                var unknown = Assert.Throws<DownloadServiceResponseException>(() => Unwrap(() => download.GetDownloadInformation(999).Wait()));
                Assert.Equal(404, unknown.Code);
                Assert.Equal(400, Assert.Throws<DownloadServiceResponseException>(() => Unwrap(() => download.StartDownload("a", "").Wait())).Code);
                Assert.Equal(404, Assert.Throws<DownloadServiceResponseException>(() => Unwrap(() => download.StartDownload("NOPE", "out").Wait())).Code);
            }
        }

        [Fact]
        public void AMissingDownloadApiConfigurationIsReportedWithItsFileName()
        {
            using (var dir = new TestDirectory())
            {
                dir.WriteDiagnosisPlatformConfiguration();
                var error = Assert.Throws<ArgumentException>(() => new DiagnosisPlatform.Download());
                Assert.Equal("Error while reading configuration data from DownloadApiCfg.xml.", error.Message);
                Assert.IsType<FileNotFoundException>(error.InnerException);
            }
        }

        private static void Unwrap(Action action)
        {
            try
            {
                action();
            }
            catch (AggregateException e)
            {
                throw e.InnerException;
            }
        }
    }
}
