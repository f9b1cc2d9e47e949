/*
 * Common abstract base for start-key exceptions: it has only protected constructors, so it is
 * raised only through a subclass, and one catch of this type covers every start-key fault.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Shared.Wrappers.StartKey.Exceptions
{
    [ExcludeFromCodeCoverage]
    [Serializable]
    public abstract class StartKeyException : Exception
    {
        protected StartKeyException()
        {
        }

        protected StartKeyException(string message)
            : base(message)
        {
        }

        protected StartKeyException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected StartKeyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
