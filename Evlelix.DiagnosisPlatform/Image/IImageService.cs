/*
 * Declares the contract for reading the image and recovery version strings.
 */
namespace Evlelix.DiagnosisPlatform.Image
{
    internal interface IImageService
    {
        string GetImageVersion();

        string GetRecoveryVersion();
    }
}
