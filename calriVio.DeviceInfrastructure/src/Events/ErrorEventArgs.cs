using System;
using calriVio.DeviceInfrastructure.Enums;
using Project.AndroidData.Connect;

namespace calriVio.DeviceInfrastructure.Events
{
    /// <summary>
    /// A failed connection: the reason, and for an Android phone the USB device it happened on
    /// (null when a monitor failed before any phone).
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        public DeviceConnectFailedEnum DeviceConnectFailedEnum { get; set; }

        public AdbDevice AdbDevice { get; set; }
    }
}
