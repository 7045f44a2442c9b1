/*
 * Ringtone length choices; Sec25 is written as hex 0x19, which is decimal 25.
 */
using System;

namespace calriVio.Core.iPhoneData.Converter.DeviceConfig
{
    public enum RingtoneSizeEnum
    {
        SecRest = -1,
        Sec25 = 0x19,
        Sec40 = 40
    }
}
