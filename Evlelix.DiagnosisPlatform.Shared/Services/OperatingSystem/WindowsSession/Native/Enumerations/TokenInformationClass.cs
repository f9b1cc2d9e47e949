/*
 * Mirrors the Windows TOKEN_INFORMATION_CLASS numbering, which GetTokenInformation uses to select
 * the token detail it returns.
 */
using System;

namespace Evlelix.DiagnosisPlatform.Shared.Services.OperatingSystem.WindowsSession.Native.Enumerations
{
    enum TokenInformationClass
    {
        /// <summary>
        /// Numbering starts at 1 so each member equals its native value and can be cast straight to
        /// the native code.
        /// </summary>
        TokenUser = 1,
        TokenGroups = 2,
        TokenPrivileges = 3,
        TokenOwner = 4,
        TokenPrimaryGroup = 5,
        TokenDefaultDacl = 6,
        TokenSource = 7,
        TokenType = 8,
        TokenImpersonationLevel = 9,
        TokenStatistics = 10,
        TokenRestrictedSids = 11,
        TokenSessionId = 12,
        TokenGroupsAndPrivileges = 13,
        TokenSessionReference = 14,
        TokenSandBoxInert = 15,
        TokenAuditPolicy = 16,
        TokenOrigin = 17,
        TokenElevationType = 18,
        TokenLinkedToken = 19,
        TokenElevation = 20,
        TokenHasRestrictions = 21,
        TokenAccessInformation = 22,
        TokenVirtualizationAllowed = 23,
        TokenVirtualizationEnabled = 24,
        TokenIntegrityLevel = 25,
        TokenUIAccess = 26,
        TokenMandatoryPolicy = 27,
        TokenLogonSid = 28,
        /// <summary>
        /// Has no explicit value, so it takes 29 and marks the end of the range.
        /// </summary>
        MaxTokenInfoClass
    }
}
