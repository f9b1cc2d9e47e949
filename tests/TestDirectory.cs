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

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
