/*
 * Part of the stand-in for Apple's device DLL layer: the error values its device calls return
 * (Apple's MobileDevice codes, 0xE8xxxxxx), the ones the parts and the stand-in name.
 */
namespace calriVio.Core.iTunesAPI
{
    public enum kAMDError
    {
        kAMDSuccess = 0,

        kAMDUndefinedError = unchecked((int)0xE8000001),

        /// <summary>The device has no such service, or the service can't start.</summary>
        kAMDInvalidServiceError = unchecked((int)0xE8000022),

        /// <summary>An app install refused: its entitlements don't match its identifier.</summary>
        kAMDMismatchApplicationIdentifierEntitlementError = unchecked((int)0xE8008016),
    }
}
