/*
 * A Flags enum of device capabilities, each a distinct bit, so values combine with bitwise OR;
 * zero means Unknown, with no capability set.
 */
namespace UsbEject.Library
{
    using System;

    [Flags]
    internal enum DeviceCapabilities
    {
        Unknown = 0,
        LockSupported = 1,
        EjectSupported = 2,
        Removable = 4,
        DockDevice = 8,
        UniqueId = 0x10,
        SilentInstall = 0x20,
        RawDeviceOk = 0x40,
        SurpriseRemovalOk = 0x80,
        HardwareDisabled = 0x100,
        NonDynamic = 0x200
    }
}
