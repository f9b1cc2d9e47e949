using System;
using System.IO;

namespace Evlelix.Tests
{
    /// <summary>
    /// A fresh working directory for one test; the old one is restored on dispose.
    /// </summary>
    public sealed class TestDirectory : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();

        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "evlelix-" + Guid.NewGuid().ToString("N"));

        public TestDirectory()
        {
            Directory.CreateDirectory(Path);
            Directory.SetCurrentDirectory(Path);
        }

        public string Write(string name, string content)
        {
            var file = System.IO.Path.Combine(Path, name);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            File.WriteAllText(file, content);
            return file;
        }

        /// <summary>
        /// Copies the sample DiagnosisPlatformApiCfg.xml of the main code into this directory, with the given elements replaced.
        /// </summary>
        public void WriteDiagnosisPlatformConfiguration(params (string Element, string Value)[] changes)
        {
            var sample = System.Xml.Linq.XDocument.Load(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(TestDirectory).Assembly.Location), "DiagnosisPlatformApiCfg.xml"));
            foreach (var change in changes)
            {
                sample.Root.Element(change.Element).Value = change.Value;
            }

            sample.Save(System.IO.Path.Combine(Path, "DiagnosisPlatformApiCfg.xml"));
        }

        public static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
