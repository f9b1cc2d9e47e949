/*
 * Mirrors the Windows WTS_INFO_CLASS values, which WTSQuerySessionInformation uses to select a
 * session detail.
 */
using System;

namespace Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession.Native.Enumerations
{
    enum WtsInfoClass
    {
        /// <summary>
        /// Members count from 0 in declaration order, so WTSUserName is 5 and WTSIsRemoteSession is
        /// 29. Inserting or reordering members shifts the values the native side reads.
        /// </summary>
        WTSInitialProgram,
        WTSApplicationName,
        WTSWorkingDirectory,
        WTSOEMId,
        WTSSessionId,
        WTSUserName,
        WTSWinStationName,
        WTSDomainName,
        WTSConnectState,
        WTSClientBuildNumber,
        WTSClientName,
        WTSClientDirectory,
        WTSClientProductId,
        WTSClientHardwareId,
        WTSClientAddress,
        WTSClientDisplay,
        WTSClientProtocolType,
        WTSIdleTime,
        WTSLogonTime,
        WTSIncomingBytes,
        WTSOutgoingBytes,
        WTSIncomingFrames,
        WTSOutgoingFrames,
        WTSClientInfo,
        WTSSessionInfo,
        WTSSessionInfoEx,
        WTSConfigInfo,
        WTSValidationInfo,
        WTSSessionAddressV4,
        WTSIsRemoteSession
    }
}
