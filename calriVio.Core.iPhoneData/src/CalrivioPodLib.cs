/*
 * The kinds of device file systems the library looks for devices in: phones held by CIPodManager
 * and players shown as drives.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.IPodDevice.FileSystems;

namespace calriVio.Core.iPhoneData
{
    public static class CalrivioPodLib
    {
        public static List<DeviceFileSystem> RegisteredFileSystems { get; } = new List<DeviceFileSystem>
        {
            new IPhoneFileSystem(),
            new StandardFileSystem()
        };
    }
}
