/*
 * An abstract base exception: instances exist only through subclasses, whose constructors forward
 * the message, cause or serialized state straight to Exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Shared.Exceptions;

/// <summary>
/// A common super core exception that exposes constructors for implementors.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public abstract class SharedCoreException : Exception
{
    protected SharedCoreException()
    {
    }

    protected SharedCoreException(string message)
        : base(message)
    {
    }

    protected SharedCoreException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    /// <summary>
    /// Restores Message and InnerException from serialized data, so subclass serialization
    /// constructors must chain here.
    /// </summary>
    protected SharedCoreException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
