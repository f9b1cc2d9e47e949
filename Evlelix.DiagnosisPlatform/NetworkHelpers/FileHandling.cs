using System.IO;

namespace Evlelix.DiagnosisPlatform.NetworkHelpers
{
    /// <summary>
    /// File Handling
    /// </summary>
    internal class FileHandling : IFileHandling
    {
        /// <summary>
        /// Files the exist.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>whethner file exist or not</returns>
        public bool FileExist(string file)
        {
           // Returns false, without throwing, for null, empty or invalid paths and for files the
           // caller is not allowed to check.
           return File.Exists(file);
        }
    }
}
