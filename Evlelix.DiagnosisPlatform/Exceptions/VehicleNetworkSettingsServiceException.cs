/*
 * Exception type under NetworkCoreException with no members of its own, left out of code coverage
 * by its attribute.
 */
namespace Evlelix.DiagnosisPlatform.Exceptions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [Serializable]
    [ExcludeFromCodeCoverage]
    public class VehicleNetworkSettingsServiceException : NetworkCoreException
    {
        public VehicleNetworkSettingsServiceException(string message)
            : base(message)
        {
        }

        public VehicleNetworkSettingsServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Protected constructor the serializer uses to rebuild the exception from
        /// SerializationInfo via the base.
        /// </summary>
        protected VehicleNetworkSettingsServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
