namespace Evlelix.DiagnosisPlatform.Services.Zbus.Constants
{
    /// <summary>
    /// This class contains the Zbus request type constants used internal in APIs.
    /// </summary>
    internal static class RequestTypeConstants
    {
        /// <summary>
        /// Identifies the confirm authorization request.
        /// </summary>
        internal static readonly string ConfirmAuthorization = "confirmAuthorization";

        /// <summary>
        /// Identifies the determine authorization request.
        /// </summary>
        internal static readonly string DetermineAuthorization = "determineAuthorization";
    }
}
