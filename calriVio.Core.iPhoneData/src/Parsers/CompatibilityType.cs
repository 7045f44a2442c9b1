/*
 * Compatibility outcomes with explicit numbers. Unknown is 0, the enum's default value, so an
 * unset CompatibilityType reads as Unknown rather than Compatible.
 */
namespace calriVio.Core.iPhoneData.Parsers
{
    using System.Security.Cryptography;
    using calriVio.Core.iPhoneData;
    using calriVio.Core.iPhoneData.Parsers.Application;
    using calriVio.Core.iPhoneData.Parsers.DeviceTools;

    public enum CompatibilityType
    {
        // Fields
        Compatible = 1,
        NotWritable = 2,
        SourceDoesntMatchOutput = 3,
        Unknown = 0,
        UnsupportedNewDeviceOrFirmware = 4
    }
}
