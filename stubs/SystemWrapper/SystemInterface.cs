// Stand-in for the SystemWrapper library's SystemInterface namespace (not served here):
// only the members that this project calls, each a thin contract over System.IO, System.Environment and DateTime.
using System;
using System.IO;

namespace SystemInterface
{
    public interface IEnvironment
    {
        bool Is64BitProcess { get; }

        string CurrentDirectory { get; }
    }

    public interface IDateTime
    {
        string ToString(string format);
    }
}

namespace SystemInterface.IO
{
    public interface IFile
    {
        bool Exists(string path);

        string ReadAllText(string path);

        void WriteAllText(string path, string contents);

        IFileStream OpenRead(string path);
    }

    public interface IFileStream : IDisposable
    {
        FileStream StreamInstance { get; }
    }

    public interface IPath
    {
        string Combine(string path1, string path2);

        string GetDirectoryName(string path);

        string GetFileName(string path);
    }

    public interface IDirectory
    {
        bool Exists(string path);

        void CreateDirectory(string path);
    }
}
