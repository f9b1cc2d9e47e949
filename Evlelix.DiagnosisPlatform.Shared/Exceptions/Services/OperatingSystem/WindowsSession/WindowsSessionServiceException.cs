/*
 * A Windows-session service exception carrying only a message and an optional cause. It derives
 * from Exception directly, not SharedCoreException, so a catch on that base type does not receive
 * it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Evlelix.DiagnosisPlatform.Shared.Exceptions.Services.OperatingSystem.WindowsSession;

/// <summary>
/// The base implementation of windows session service exceptions.
/// </summary>
[Serializable]
[ExcludeFromCodeCoverage]
public class WindowsSessionServiceException : Exception
{
    public WindowsSessionServiceException()
    {
    }

    public WindowsSessionServiceException(string message)
        : base(message)
    {
    }

    public WindowsSessionServiceException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    /// <summary>
    /// Used during deserialization to restore Message and InnerException.
    /// </summary>
    protected WindowsSessionServiceException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
