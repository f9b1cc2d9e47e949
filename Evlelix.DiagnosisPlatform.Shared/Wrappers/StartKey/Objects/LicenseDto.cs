/*
 * Copies each value of a native BRIVARIA license into read-only properties at construction and
 * also keeps the native object. The three dates are wrapped as IDateTime through DateTimeWrap.
 * StartKeyWrap builds these objects from native results, and its RemoveLicense unwraps them again
 * through LicenseInstance.
 */
using System.Diagnostics.CodeAnalysis;
using SystemInterface;
using SystemWrapper;
using Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Interfaces;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Objects
{
    /// <summary>
    /// A DTO to convert <see cref="BRIVARIA.ILicense"/> into <see cref="ILicense"/>.
    /// <para>Cant be tested.</para>
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class LicenseDto : ILicense
    {
        /// <summary>
        /// Kept so the native object can be handed back to BRIVARIA, whose calls take their own
        /// license type rather than ILicense.
        /// </summary>
        readonly BRIVARIA.ILicense _license;

        internal LicenseDto(BRIVARIA.ILicense license)
        {
            _license = license;

            // Each native getter is called only once, here. The properties return these stored
            // results and never query the native license again.
            ApplicationId = license.getApplicationId();
            AuthorizationString = license.getAuthorizationString();
            CreationDate = new DateTimeWrap(license.getCreationDate());
            ExpirationDate = new DateTimeWrap(license.getExpirationDate());
            HardwareId = license.getHardwareId();
            LicenseNumber = license.getLicenseNumber();
            LicenseParameter = license.getLicenseParameter();
            LicenseString = license.getLicenseString();
            NumberOfUsers = license.getNumberOfUsers();
            PublicationVersion = license.getPublicationVersion();
            StartDate = new DateTimeWrap(license.getStartDate());
        }

        /// <inheritdoc/>
        public int ApplicationId { get; }

        /// <inheritdoc/>
        public string AuthorizationString { get; }

        /// <inheritdoc/>
        public IDateTime CreationDate { get; }

        /// <inheritdoc/>
        public IDateTime ExpirationDate { get; }

        /// <inheritdoc/>
        public string HardwareId { get; }

        /// <inheritdoc/>
        public int LicenseNumber { get; }

        /// <inheritdoc/>
        public bool[] LicenseParameter { get; }

        /// <inheritdoc/>
        public string LicenseString { get; }

        /// <inheritdoc/>
        public int NumberOfUsers { get; }

        /// <inheritdoc/>
        public int PublicationVersion { get; }

        /// <inheritdoc/>
        public IDateTime StartDate { get; }

        /// <summary>
        /// Returns exactly the object that was passed to the constructor.
        /// </summary>
        internal BRIVARIA.ILicense LicenseInstance()
        {
            return _license;
        }
    }
}
