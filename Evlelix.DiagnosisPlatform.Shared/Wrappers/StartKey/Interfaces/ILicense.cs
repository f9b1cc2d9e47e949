/*
 * Read-only view of a parsed license, with its application, hardware, user counts, authorization
 * data and dates, which are typed as SystemInterface IDateTime values.
 */
namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces
{
    #region using

    using SystemInterface;

    #endregion

    public interface ILicense
    {
        #region Properties

        int ApplicationId { get; }

        string AuthorizationString { get; }

        IDateTime CreationDate { get; }

        IDateTime ExpirationDate { get; }

        string HardwareId { get; }

        int LicenseNumber { get; }

        /// <summary>
        /// One flag per license parameter; this interface does not fix the array length.
        /// </summary>
        bool[] LicenseParameter { get; }

        string LicenseString { get; }

        int NumberOfUsers { get; }

        int PublicationVersion { get; }

        IDateTime StartDate { get; }
    }

    #endregion
}
