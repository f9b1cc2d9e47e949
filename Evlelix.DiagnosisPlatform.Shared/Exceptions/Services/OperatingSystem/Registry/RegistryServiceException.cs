/*
 * A registry service exception with no fields of its own, and each constructor forwards straight
 * to Exception. It sits outside the SharedCoreException hierarchy, so handlers must catch it by
 * its own type.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.Registry;

/// <summary>
/// The base implementation of registry service exceptions.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class RegistryServiceException : Exception
{
    public RegistryServiceException()
    {
    }

    public RegistryServiceException(string message)
        : base(message)
    {
    }

    public RegistryServiceException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    /// <summary>
    /// Called by the serializer to restore the inherited state.
    /// </summary>
    protected RegistryServiceException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
