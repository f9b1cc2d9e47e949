namespace Evlelix.DiagnosisPlatform.NetworkHelpers
{
    /// <summary>
    /// File system access of the network API.
    /// </summary>
    internal interface IFileHandling
    {
        bool FileExist(string file);
    }
}
