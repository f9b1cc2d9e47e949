/*
 * A concrete serialization-service exception that adds no state and passes every argument up
 * through SharedCoreException to Exception, so handlers catching SharedCoreException also receive
 * it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Evlelix.DiagnosisPlatform.Shared.Exceptions;

namespace Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.Serialization;

/// <summary>
/// The base implementation of serialization service exceptions.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class SerializationServiceException : SharedCoreException
{
    public SerializationServiceException()
    {
    }

    public SerializationServiceException(string message)
        : base(message)
    {
    }

    /// <summary>
    /// Pass the underlying failure as innerException so its type and stack trace stay reachable
    /// through InnerException.
    /// </summary>
    public SerializationServiceException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    protected SerializationServiceException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
