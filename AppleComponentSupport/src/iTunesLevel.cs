/*
 * Which generation of Apple's device components is installed: the later one (HighLevel, which
 * callers also name higher) loads AirTrafficHost with the device library and runs CoreFoundation's
 * run loop for device notifications; the earlier one (LowLevel) loads both libraries itself.
 */
namespace AppleComponentSupport
{
    public enum iTunesLevel
    {
        LowLevel,
        HighLevel,
        higher = HighLevel
    }
}
