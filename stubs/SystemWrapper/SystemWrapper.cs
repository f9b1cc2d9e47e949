// Stand-in for the SystemWrapper library's SystemWrapper namespace (not served here):
// the *Wrap classes forward each called member to System.IO, System.Environment and DateTime.
using System;
using System.IO;
using SystemInterface;
using SystemInterface.IO;

namespace SystemWrapper
{
    public class EnvironmentWrap : IEnvironment
    {
        public bool Is64BitProcess => Environment.Is64BitProcess;

        public string CurrentDirectory => Environment.CurrentDirectory;
    }

    public class DateTimeWrap : IDateTime
    {
        private readonly DateTime dateTime;

        public DateTimeWrap(DateTime dateTime)
        {
            this.dateTime = dateTime;
        }

        public string ToString(string format) => dateTime.ToString(format);
    }
}

namespace SystemWrapper.IO
{
    public class FileWrap : IFile
    {
        public bool Exists(string path) => File.Exists(path);

        public string ReadAllText(string path) => File.ReadAllText(path);

        public void WriteAllText(string path, string contents) => File.WriteAllText(path, contents);

        public IFileStream OpenRead(string path) => new FileStreamWrap(File.OpenRead(path));
    }

    public class FileStreamWrap : IFileStream
    {
        public FileStreamWrap(FileStream stream)
        {
            StreamInstance = stream;
        }

        public FileStream StreamInstance { get; }

        public void Dispose() => StreamInstance.Dispose();
    }

    public class PathWrap : IPath
    {
        public string Combine(string path1, string path2) => Path.Combine(path1, path2);

        public string GetDirectoryName(string path) => Path.GetDirectoryName(path);

        public string GetFileName(string path) => Path.GetFileName(path);
    }

    public class DirectoryWrap : IDirectory
    {
        public bool Exists(string path) => Directory.Exists(path);

        public void CreateDirectory(string path) => Directory.CreateDirectory(path);
    }
}
