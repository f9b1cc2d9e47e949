namespace Evlelix.DiagnosisPlatform.Services.Zbus.Enumerations
{
    /// <summary>
    /// Exit codes fall into ranges: 0-3 success, 100-110 network or response failure, 200-203
    /// storage failure, 500 unknown.
    /// </summary>
    internal enum ZbusExitCode
    {
        // Everything OK
        CurrentKeyOk = 0,
        /// <summary>
        /// Implicit values follow from the explicit 0, so this is 1, NoKeyOnServer is 2 and
        /// KeyDeletedSuccessfully is 3.
        /// </summary>
        KeyUpdateSuccessfully,
        NoKeyOnServer,
        KeyDeletedSuccessfully,

        // Unexpected system error or offline
        SystemIsOffline = 100,

        // Server not available / Network exceptions
        ServerNotAvailableType1,
        /// <summary>
        /// This is 102, since ServerNotAvailableType1 is 101.
        /// </summary>
        ServerNotAvailableType2,

        // Server response error / Response checks failed
        ServerResponseNotValid,
        ResponseDecodingError,
        ResponseDatabaseError,
        ResponseIpBlocked,
        ResponseInvalidInput,
        ResponseXmlParsingError,
        ResponseConnectionError,
        /// <summary>
        /// Inserting a member before here renumbers every later value up to 110.
        /// </summary>
        ResponseSystemError,

        //OfflineExit
        ServerNotAvailableButMsNcsi,

        // Storage read / write failed
        NoValidAppId = 200,
        /// <summary>
        /// KeyNotSaved is 201, KeyNotDeleted is 202 and NoValidHwdId is 203.
        /// </summary>
        KeyNotSaved,
        KeyNotDeleted,
        NoValidHwdId,

        // Not specified
        UnknownState = 500
    }
}
