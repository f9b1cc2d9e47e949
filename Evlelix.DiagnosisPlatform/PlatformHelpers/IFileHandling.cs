/*
 * Declares file-system helpers for checking existence, reading one line by index, and inspecting
 * directories.
 */
namespace Evlelix.DiagnosisPlatform.PlatformHelpers
{
    internal interface IFileHandling
    {
        bool FileExist(string file);

        string ReadLineFromFile(string path, int index);

        bool DirectoryContainsAnySubdirectories(string directory);

        bool IsReparsePoint(string directory);
    }
}
