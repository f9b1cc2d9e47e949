using System;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Exceptions
{
    /// <summary>
    ///     Thrown when the simulation file cannot be read.
    /// </summary>
    [Serializable()]
    public class PlatformSimulationException : PlatformCoreException
    {
        /// <summary>
        /// Initializes a new instance of the PlatformSimulationException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        public PlatformSimulationException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformSimulationException class.
        /// </summary>
        /// <param name="message">The description of the message.</param>
        /// <param name="innerException">A reference to the actual exception.</param>
        public PlatformSimulationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformSimulationException class with serialized data.
        /// </summary>
        /// <param name="info">A serialization descriptor.</param>
        /// <param name="context">A streaming context.</param>
        protected PlatformSimulationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
